/*
 * Error-reporting helpers that write to Unity's console. Every throwError overload ends in
 * throwError(bool, string), which logs the message if there is one. Then it either logs a fixed
 * generic error or, when yn is true, throws and catches a NullReferenceException so
 * Debug.LogException records a stack trace. No exception escapes to the caller.
 */
using System;
using UnityEngine;

public class WFlag
{
	public static void throwError()
	{
		WFlag.throwError(false, null);
	}

	public static void throwError(string message)
	{
		WFlag.throwError(false, message);
	}

	public static void throwErrorOfTrue(string message = null)
	{
		WFlag.throwError(true, message);
	}

	public static void throwError(bool yn, string message = null)
	{
		if (message != null)
		{
			Debug.LogError(message);
		}
		if (yn)
		{
			try
			{
				throw new NullReferenceException();
			}
			catch (Exception ex)
			{
				Debug.LogException(ex);
			}
		}
		else
		{
			Debug.LogError("出现异常");
		}
	}

	public static void printError(Exception e)
	{
		Debug.LogException(e);
	}

	public static void ClientShowError()
	{
		WFlag.throwError();
	}

	public static int getGameSpeed()
	{
		// Returns 1 every time.
		return 1;
	}
}
