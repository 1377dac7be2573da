/*
 * Wraps a StringBuilder for building log and message text. By default, each append writes an
 * optional space prefix, then the value, then the "--->" marker. getMessageOfReplaceLine turns
 * those markers into CRLF line breaks, and getMessageOfNotChange strips them. appendNotChange
 * writes raw text without a marker, so it continues the current line. All the named factories
 * return a plain new instance because isCreateEmptySB returns true. The key, level and time fields
 * are stored and returned but do not affect the formatted text. Two static helpers split long
 * strings into fixed-size pieces.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StringBuffer
{
	public static readonly string SPACE = "   ";

	/// <summary>
	/// getMessageOfNotChange removes the literal "---&gt;" rather than this field, so the two must
	/// stay equal.
	/// </summary>
	public static readonly string ChangeLine = "--->";

	private System.Text.StringBuilder stringbuild = new System.Text.StringBuilder();

	/// <summary>
	/// True by default. setIsLog turns it off, after which entries are written back to back with no
	/// markers.
	/// </summary>
	private bool addChangeLine = true;

	private int lv;

	private string key;

	private long serverTime;

	private long runTime;

	public string space;

	public static StringBuffer getStringBufferOfProtocol()
	{
		// isCreateEmptySB returns true, so every factory in this group returns new StringBuffer()
		// and the private constructor is never used.
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfProtocol", 0);
	}

	public static StringBuffer getStringBufferOfGetMessage()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfGetMessage", 0);
	}

	public static StringBuffer getStringBufferOfNetClient()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfNetClient", 0);
	}

	public static StringBuffer getStringBufferOfUI()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfUI", 0);
	}

	public static StringBuffer getStringBufferOfAudio()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfAudio", 0);
	}

	public static StringBuffer getStringBufferOfChannel()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfChannel", 0);
	}

	public static StringBuffer getStringBufferOfBattle()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfBattle", 0);
	}

	public static StringBuffer getStringBufferOfTask()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfTask", 0);
	}

	public static StringBuffer getStringBufferOfDictate()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfDictate", 0);
	}

	public static StringBuffer getStringBufferOfDictate(int param)
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfDictate", param);
	}

	public static StringBuffer getStringBufferOfProperty()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfProperty", 0);
	}

	public static StringBuffer getStringBufferOfReturnData()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfReturnData", 0);
	}

	public static StringBuffer getStringBufferOfQuickTask()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfQuickTask", 0);
	}

	public static StringBuffer getStringBufferOfFitout()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfFitout", 0);
	}

	public static StringBuffer getStringBufferOfSend()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfSend", 0);
	}

	public static StringBuffer getStringBufferOfInitiaviveDictate()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfInitiaviveDictate", 0);
	}

	public static StringBuffer getStringBufferOfCreateRole()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfCreateRole", 0);
	}

	public static StringBuffer getStringBufferOfDotShow()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfDotShow", 0);
	}

	public static StringBuffer getStringBufferOfChangeStyle()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfChangeStyle", 0);
	}

	public static StringBuffer getStringBufferOfViewRoleSta()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfViewRoleSta", 0);
	}

	public static StringBuffer getStringBufferOfMove()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new StringBuffer();
		}
		return new StringBuffer("getStringBufferOfMove", 0);
	}

	/// <summary>
	/// Ignores both arguments, so instances built here carry no name or parameter.
	/// </summary>
	private StringBuffer(string str, int value)
	{
		this.space = null;
	}

	/// <summary>
	/// Calls isCreateEmptySB and discards the result, so the call has no effect on the new
	/// instance.
	/// </summary>
	public StringBuffer()
	{
		this.space = null;
		StringBuffer.isCreateEmptySB();
	}

	public void setIsLog(string _key)
	{
		this.Key = _key;
		this.addChangeLine = false;
	}

	public StringBuffer(string _space)
	{
		// Adds a trailing space, so "ab" becomes "ab " before every later entry. setSpace, by
		// contrast, stores the value exactly as given.
		this.space = _space + " ";
	}

	public void setSpace(string _space)
	{
		this.space = _space;
	}

	public string getSpace()
	{
		return this.space;
	}

	/// <summary>
	/// With markers on, this writes only the space prefix and a marker, which becomes a blank line
	/// after conversion.
	/// </summary>
	public void append()
	{
		this.append("");
	}

	/// <summary>
	/// Copies sb's raw text, markers included, with no space prefix or added marker. A null sb
	/// throws.
	/// </summary>
	public void append(StringBuffer sb)
	{
		this.stringbuild.Append(sb.getMessage());
	}

	/// <summary>
	/// With space null, append("a") then append("b") gives "a---&gt;b---&gt;", which reads back as
	/// "a", line break, "b", line break. With space "x ", it gives "x a---&gt;x b---&gt;".
	/// </summary>
	public StringBuffer append(string value)
	{
		if (this.space != null)
		{
			this.stringbuild.Append(this.space).Append(value);
		}
		else
		{
			this.stringbuild.Append(value);
		}
		if (this.addChangeLine)
		{
			this.stringbuild.Append(StringBuffer.ChangeLine);
		}
		return this;
	}

	public void appendNotChange(string value)
	{
		this.stringbuild.Append(value);
	}

	/// <summary>
	/// The numeric overloads format the value with ToString and then go through append(string), so
	/// the prefix and marker apply. Floats use the current culture, so 1.5 may be written as "1,5".
	/// </summary>
	public void append(long value)
	{
		this.append(value.ToString() + "");
	}

	public void append(float value)
	{
		this.append(value.ToString() + "");
	}

	public void append(int value)
	{
		this.append(value.ToString() + "");
	}

	public void append(bool value)
	{
		this.append(value.ToString() + "");
	}

	public string getMessage()
	{
		return this.stringbuild.ToString();
	}

	public override string ToString()
	{
		return this.getMessage();
	}

	public string getKey()
	{
		return this.key;
	}

	public string Key
	{
		get
		{
			return this.key;
		}
		set
		{
			this.key = value;
		}
	}

	public bool AddChangeLine
	{
		get
		{
			return this.addChangeLine;
		}
		set
		{
			this.addChangeLine = value;
		}
	}

	public bool isEmpty()
	{
		return this.stringbuild.Length == 0;
	}

	public void setLv(int _lv)
	{
		this.lv = _lv;
	}

	/// <summary>
	/// Sets the level to 10. isDefaultLv counts any level of zero or less as default, and the
	/// initial level is 0.
	/// </summary>
	public void setLofty()
	{
		this.lv = 10;
	}

	public int getLv()
	{
		return this.lv;
	}

	public bool isDefaultLv()
	{
		return this.lv <= 0;
	}

	public long getServerTime()
	{
		return this.serverTime;
	}

	public void setServerTime(long value)
	{
		this.serverTime = value;
	}

	public long getRunTime()
	{
		return this.runTime;
	}

	public void setRunTime(long value)
	{
		this.runTime = value;
	}

	public string getTimeOfStr()
	{
		// Returns an empty string whatever serverTime and runTime hold.
		return "";
	}

	public void clear()
	{
		// Empties only the text. The space, key, level, times and marker setting stay as they
		// were.
		this.stringbuild.Remove(0, this.stringbuild.Length);
	}

	public int len()
	{
		return this.stringbuild.Length;
	}

	public string getMessageOfNotChange()
	{
		return this.getMessage().Replace("--->", "");
	}

	/// <summary>
	/// Splits str into pieces of 40 characters, with any shorter remainder last. For example, 90
	/// characters give 40, 40 and 10, while exactly 80 give two pieces of 40. An empty string gives
	/// one empty piece, and null throws.
	/// </summary>
	public static List<string> getStringLst(string str)
	{
		List<string> list = new List<string>();
		int start = 0;
		int pieceLength = 40;
		while (str.Length > start + pieceLength)
		{
			list.Add(str.Substring(start, pieceLength));
			start += pieceLength;
		}
		list.Add(str.Substring(start, str.Length - start));
		return list;
	}

	public static bool isCreateEmptySB()
	{
		return true;
	}

	public string getMessageOfReplaceLine()
	{
		return this.getMessage().Replace(StringBuffer.ChangeLine, "\r\n");
	}

	/// <summary>
	/// Opens a Unity rich-text colour tag without a marker. The colour is hex without '#', and
	/// closeColor must close the tag later.
	/// </summary>
	public void addColor(string color)
	{
		this.appendNotChange("<color=#" + color + ">");
	}

	/// <summary>
	/// The content is wrapped in an opening and closing colour tag. When changeLine is true it goes
	/// through append, so the space prefix and marker are added. Otherwise it joins the current
	/// line.
	/// </summary>
	public void appendOfColor(string content, string color, bool changeLine = false)
	{
		string value = "<color=#" + color + ">" + content + "</color>";
		if (changeLine)
		{
			this.append(value);
		}
		else
		{
			this.appendNotChange(value);
		}
	}

	public void closeColor()
	{
		this.appendNotChange("</color>");
	}

	public void appendLine()
	{
		this.append("--------------------------------------");
	}

	/// <summary>
	/// Adds count blank entries. A count of zero or less adds nothing.
	/// </summary>
	public void appendEnter(int count = 1)
	{
		for (int i = 0; i < count; i++)
		{
			this.append();
		}
	}

	/// <summary>
	/// Logs longStr in pieces of 5000 characters. For example, 12000 characters give a piece count
	/// of 2 plus 1 for the remainder, logged as 5000, 5000 and 2000. Exactly 10000 gives 2 pieces,
	/// and an empty string logs nothing. Null throws.
	/// </summary>
	public static void LogLongString(string longStr)
	{
		int length = longStr.Length;
		int pieceLength = 5000;
		int pieceCount = length / pieceLength;
		if (length % pieceLength != 0)
		{
			pieceCount++;
		}
		for (int i = 0; i < pieceCount; i++)
		{
			string message;
			if (i == pieceCount - 1)
			{
				message = longStr.Substring(i * pieceLength, length - i * pieceLength);
			}
			else
			{
				message = longStr.Substring(i * pieceLength, pieceLength);
			}
			Debug.Log(message);
		}
	}
}
