/*
 * Static helpers shared by other scripts: a big-endian 16-bit read from a binary stream, screen
 * orientation and vertical centering for GUI option lists, zero- or space-padded number strings
 * for scores and timers, and angle wrapping.
 */
using UnityEngine;
using System.IO;

public class CustomTools : MonoBehaviour
{
	
	public static short ReadShort(BinaryReader scriptingFile)
	{
		// The first byte read is the high byte, so bytes 0x01 then 0x02 give 258.
		return (short)(
			(scriptingFile.ReadByte() << 8) | 
		    (scriptingFile.ReadByte()));
	}
	
	public static bool IsLandScape()
	{
		return Screen.width >= Screen.height;
	}
	public static int GetPaddingY(int numOfOptions , float optionHeight , GUIStyle style)
	{
		// Top offset that centres a column of options with margins between them: height 800 and
		// three options of 50 with margin 10 give 400 - (150+20)/2 = 315.
		return (int)((Screen.height/2) - (((optionHeight*numOfOptions)+ (style.margin.top*(numOfOptions-1)))/2));
	}
	
	public static string GetScoreDigitDecimal(int _digit)
	{
		if(_digit<10)
		{
			return "0"+_digit;
		}
		else
		{
			return string.Empty+_digit;
		}
	}
	public static string GetScoreDigitDist(int _digit)
	{
		if(_digit<10)
		{
			return "000000"+_digit;
		}
		else if(_digit<100)
		{
			return "00000"+_digit;
		}
		else if(_digit<1000)
		{
			return "0000"+_digit;
		}
		else if(_digit<10000)
		{
			return "000"+_digit;
		}
		else if(_digit<100000)
		{
			return "00"+_digit;
		}
		else if(_digit<1000000)
		{
			return "0"+_digit;
		}
		else
		{
			return string.Empty+_digit;
		}
	}
	public static string GetScoreDigitSpace(int _digit)
	{
		if(_digit<10)
		{
			return "      "+_digit;
		}
		else if(_digit<100)
		{
			return "     "+_digit;
		}
		else if(_digit<1000)
		{
			return "    "+_digit;
		}
		else if(_digit<10000)
		{
			return "   "+_digit;
		}
		else if(_digit<100000)
		{
			return "  "+_digit;
		}
		else if(_digit<1000000)
		{
			return " "+_digit;
		}
		else
		{
			return string.Empty+_digit;
		}
	}
	
	public static int GetAngle(int angle)
	{
		if(angle>=0 && angle<=360)
		{
			return angle;
		}
		else
		{
			// Wraps into 0..360, with 360 itself kept by the check above: -30 gives 330 and 725
			// gives 5.
			angle = angle % 360;
			if(angle<0)
			{
				return 360 + angle;
			}
			return angle;
		}
	}
	
	public static float GetValueForAngle(float angle)
	{
		if(angle>=0 && angle<=180)
		{
			return angle;
		}
		else
		{
			return angle - 360.0f;
		}
	}
	
	public static string GetTimerDigit(int _digit)
	{
		if(_digit<10)
		{
			return "0"+_digit;
		}
		else
		{
			return string.Empty+_digit;
		}
	}

	public static string GetTimerString(float _timer)
	{
		// 125.6 seconds rounds to 126 and shows as 02:06.
		int _time = (int)Mathf.Round(_timer);
		return GetTimerDigit(_time/60) + ":" + GetTimerDigit(_time%60);
	}
	
}
