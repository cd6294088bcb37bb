/*
 * On click release, and only while the static isWindowClosed is true, transforms TextArea's text
 * with a key from KeyField. Each character is XORed with one of four key characters chosen by
 * position, adjacent pairs are swapped, and the whole sequence is reversed. The result goes into
 * OutputField, which is then hidden.
 */
using UnityEngine;

public class UnlockTextButton : MonoBehaviour {
	public string FallbackKey;
	public KeyTextField KeyField;
	public TextInputWatcher TextArea;
	public ProcessingTextInput OutputField;
	public static bool isWindowClosed;

	void OnMouseUp()
	{
		if(isWindowClosed == false)
			return;
		
		// Set first, so OutputField's poll stops instead of reverting the text written below.
		ProcessingTextInput.isProcessing = true;
		
		int keyLength = KeyField.KeyText.Length;
		if(keyLength <= 0)
		{
			KeyField.KeyText = FallbackKey;
			keyLength = KeyField.KeyText.Length;
		}
		// Padding to an even length lets the pair swap below cover every character.
		if((TextArea.InputText.Length % 2) != 0)
		{
			TextArea.InputText += ' ';
		}

		OutputField.InputText = null;

		char keyChar = ' ';
		// A longer key uses the rounded average of its character codes, e.g. "ab" sums to 195,
		// averages 97.5 and rounds to 98, before the XOR.
		if(keyLength > 1)
		{
			int keySum = 0;
			char[] keyChars = KeyField.KeyText.ToCharArray();
			for(int i = 0; i<keyLength; i++)
				keySum = keySum + keyChars[i];
			keySum = (int)(((float)keySum / (float)keyLength) + 0.5f);
			keyChar = (char)(keySum ^ 108);
		}
		else
		{
			keyChar = (char)(KeyField.KeyText[0] ^ 108);
		}

		char[] sourceChars = TextArea.InputText.ToCharArray();
		int sourceLength = sourceChars.Length;
		char[] resultChars = new char[sourceLength];
		for(int i=0; i<sourceLength; i++)
		{
			resultChars[i] = sourceChars[i];
		}

		char keyChar1 = (char)(keyChar ^ 97);
		char keyChar2 = (char)(keyChar ^ 71);
		char keyChar3 = (char)(keyChar ^ 106);
		int state = 32;
		// state cycles through four values, so character i uses keyChar, keyChar1, keyChar2 or
		// keyChar3 for i % 4 = 0, 1, 2 or 3.
		for(int i=0; i<sourceLength; i++)
		{
			if(state == 32)
			{
				resultChars[i] = (char)(sourceChars[i] ^ keyChar);
				OutputField.InputText = OutputField.InputText + resultChars[i];
				state = 73;
				continue;
			}
			if(state == 73)
			{
				resultChars[i] = (char)(sourceChars[i] ^ keyChar1);
				OutputField.InputText = OutputField.InputText + resultChars[i];
				state = 52;
				continue;
			}
			if(state == 52)
			{
				resultChars[i] = (char)(sourceChars[i] ^ keyChar2);
				OutputField.InputText = OutputField.InputText + resultChars[i];
				state = 46;
				continue;
			}
			if(state == 46)
			{
				resultChars[i] = (char)(sourceChars[i] ^ keyChar3);
				OutputField.InputText = OutputField.InputText + resultChars[i];
				state = 32;
				continue;
			}
		}

		// Swap then reverse: "abcd" becomes "badc", then "cdab".
		int pairCount = sourceLength/2;
		char[] swappedChars = new char[sourceLength];
		for(int i=1; i<=pairCount; i++)
		{
			swappedChars[(i*2)-1] = resultChars[(i*2)-2];
			swappedChars[(i*2)-2] = resultChars[(i*2)-1];
		}

		int index = 0;
		for(int i=sourceLength-1; i>=0; i--)
		{
			resultChars[index] = swappedChars[i];
			index = index + 1;
		}

		// Rebuilds the output from the final order, replacing what the XOR pass appended.
		OutputField.InputText = null;
		for(int i=0; i<sourceLength; i++)
		{
			OutputField.InputText += resultChars[i];
		}

		OutputField.AreaStyle.font = null;
		OutputField.AreaStyle.normal.textColor = new Color(0, 0, 0, 0);
		OutputField.ObjectHiddenMsg.SetActive(true);
		OutputField.CancelInvoke("CheckChangeValueEvent");
		
		return;
	}
}
