using System;
using System.Text;
using UnityEngine;

/***************************************************
*              SINGLETON STATIC
***************************************************/
public static class clAuxFunctions
{
	//--
	public static bool mIsMobile()
	{
		return SystemInfo.deviceType == DeviceType.Handheld;
	}
	//--


	//--
	public static string mFormatValue(int aValue)
	{
		return aValue.ToString();
	}
	//--


	//--
	// Wraps at spaces into lines of at most aCharCount characters; existing line breaks are kept, a word longer
	// than a line stays whole, and no line break is added after the last line.
	public static string mBoxStringAtCharCountNoReturnAtTheEnd(int aCharCount, string aText)
	{
		StringBuilder lResult = new StringBuilder();
		string[] lLines = aText.Split('\n');

		for (int i = 0; i < lLines.Length; i++)
		{
			if (i > 0)
				lResult.Append('\n');

			string[] lWords = lLines[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			int lCount = 0;

			for (int j = 0; j < lWords.Length; j++)
			{
				if (lCount > 0 && lCount + 1 + lWords[j].Length > aCharCount)
				{
					lResult.Append('\n');
					lCount = 0;
				}
				else if (lCount > 0)
				{
					lResult.Append(' ');
					lCount++;
				}

				lResult.Append(lWords[j]);
				lCount += lWords[j].Length;
			}
		}

		return lResult.ToString();
	}
	//--


	//--
	public static string mGetApplicationSavePath()
	{
		return Application.persistentDataPath + "/";
	}
	//--
}
