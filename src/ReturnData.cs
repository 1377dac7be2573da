/*
 * Result object that holds a status flag (1 success, 0 fail), an int error code, an attached
 * object and a StringBuffer of messages. Instances built with lockValue set refuse status changes:
 * the setter logs an error, calls WFlag.throwError and leaves the status as it was. The factory
 * methods all return a plain new instance because StringBuffer.isCreateEmptySB returns true.
 * Messages are stored with StringBuffer's line markers, and getMessage turns them into line
 * breaks.
 */
using UnityEngine;

public class ReturnData : ReturnDataConstant
{
	/// <summary>
	/// These three shared instances are locked, so setSuccess and setFAIL on them change nothing.
	/// The lock covers only the status: setValue, setObject and the append methods still change
	/// them.
	/// </summary>
	public static readonly ReturnData SUCCESS_ReturnData = new ReturnData(1, true);

	public static readonly ReturnData Fail_ReturnData = new ReturnData(0, true);

	public static readonly ReturnData DEFAULT_RETURNDATA = new ReturnData(1, true);

	/// <summary>
	/// isSuccess checks for 1 and isFail checks for 0, so any other value makes both false. For
	/// example, new ReturnData(5) is neither success nor fail.
	/// </summary>
	private int _isSuccess = 1;

	private bool lockValue;

	private StringBuffer sb;

	private int error_code;

	private object obj;

	public void setObject(object _obj)
	{
		this.obj = _obj;
	}

	public object getObject()
	{
		return this.obj;
	}

	public static ReturnData getReturnDataOfLogic()
	{
		// isCreateEmptySB returns true, so this branch is always taken and the keyed constructor
		// below is never reached.
		if (StringBuffer.isCreateEmptySB())
		{
			return new ReturnData();
		}
		return new ReturnData(":getReturnDataOfLogic");
	}

	public static ReturnData getReturnDataOfLoad()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new ReturnData();
		}
		return new ReturnData(":getReturnDataOfLoad");
	}

	public static ReturnData getReturnDataOfDictate()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new ReturnData();
		}
		return new ReturnData(":getReturnDataOfDictate");
	}

	public static ReturnData getReturnDataOfDictate(int key)
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new ReturnData();
		}
		return new ReturnData(":getReturnDataOfDictate" + key);
	}

	public static ReturnData getReturnDataOfMove()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new ReturnData();
		}
		return new ReturnData(":getReturnDataOfMove");
	}

	public static ReturnData getReturnDataOfViewRoleSta()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new ReturnData();
		}
		return new ReturnData(":getReturnDataOfViewRoleSta");
	}

	public static ReturnData getReturnDataOfRay()
	{
		if (StringBuffer.isCreateEmptySB())
		{
			return new ReturnData();
		}
		return new ReturnData(":getReturnDataOfRay");
	}

	/// <summary>
	/// The key is not stored, so this behaves the same as the public parameterless constructor.
	/// </summary>
	private ReturnData(string key)
	{
		this.initStringBuffer();
	}

	public ReturnData()
	{
		this.initStringBuffer();
	}

	private void initStringBuffer()
	{
		this.sb = StringBuffer.getStringBufferOfReturnData();
	}

	public ReturnData(int value)
	{
		this._isSuccess = value;
		this.initStringBuffer();
	}

	public ReturnData(int value, bool _lockValue)
	{
		this.lockValue = _lockValue;
		this._isSuccess = value;
		this.initStringBuffer();
	}

	public void setSuccess()
	{
		this.setSuccessValue(1);
	}

	/// <summary>
	/// Returns false for a locked instance, and callers test that result to avoid writing
	/// error_code or messages after a refused change.
	/// </summary>
	private bool setSuccessValue(int _value)
	{
		if (this.lockValue)
		{
			Debug.LogError("不可以给锁定的值进行赋值");
			WFlag.throwError();
			return false;
		}
		this._isSuccess = _value;
		return true;
	}

	/// <summary>
	/// Sets the status to success and then stores _value as the error code. On a locked instance
	/// neither step happens.
	/// </summary>
	public void setSuccess(int _value)
	{
		if (this.setSuccessValue(1))
		{
			this.setValue(_value);
		}
	}

	/// <summary>
	/// Copies rd's status, code and message. Only the status is guarded by the lock, so the code
	/// and message are copied even when the lock refuses the status. A null rd throws.
	/// </summary>
	public void setSuccess(ReturnData rd)
	{
		this.setSuccessValue(rd._isSuccess);
		this.setValue(rd.getValue());
		this.append(rd);
	}

	/// <summary>
	/// A failure with no given code gets 1, which is ERROR_CODE_UNHEARD in ReturnDataConstant.
	/// </summary>
	public void setFAIL()
	{
		if (this.setSuccessValue(0))
		{
			this.error_code = 1;
		}
	}

	/// <summary>
	/// setValue, getValue and getError_Code all share error_code, so a value set through one is
	/// read back through the others.
	/// </summary>
	public void setValue(int _value)
	{
		this.error_code = _value;
	}

	public int getValue()
	{
		return this.error_code;
	}

	/// <summary>
	/// Returns this so a failure can be set and returned in one expression.
	/// </summary>
	public ReturnData setFAIL(int _error_code)
	{
		if (this.setSuccessValue(0))
		{
			this.error_code = _error_code;
		}
		return this;
	}

	public void setFAIL(string _error_msg)
	{
		if (this.setSuccessValue(0))
		{
			this.sb.append(_error_msg);
		}
	}

	public int getError_Code()
	{
		return this.error_code;
	}

	public bool isSuccess()
	{
		return this._isSuccess == 1;
	}

	public bool isFail()
	{
		return this._isSuccess == 0;
	}

	/// <summary>
	/// Appends rd's raw text with its line markers kept, so line breaks are converted only once, at
	/// read time. A null rd is ignored.
	/// </summary>
	public void apendReturnDataMessage(ReturnData rd)
	{
		if (rd == null)
		{
			return;
		}
		this.sb.append(rd.sb.getMessage());
	}

	/// <summary>
	/// Replaces each StringBuffer line marker with a CRLF, so text appended as "a" then "b" reads
	/// back as "a", line break, "b", line break.
	/// </summary>
	public string getMessage()
	{
		return this.sb.getMessageOfReplaceLine();
	}

	public override string ToString()
	{
		return this.getMessage();
	}

	public void append()
	{
		this.sb.append("");
	}

	public void append(StringBuffer sb)
	{
		this.sb.append(sb);
	}

	public void append(string value)
	{
		this.sb.append(value);
	}

	public void appendNotChange(string value)
	{
		this.sb.appendNotChange(value);
	}

	public void append(long value)
	{
		this.sb.append(value);
	}

	public void append(float value)
	{
		this.sb.append(value);
	}

	public void append(int value)
	{
		this.sb.append(value);
	}

	public void append(bool value)
	{
		this.sb.append(value);
	}

	/// <summary>
	/// Unlike apendReturnDataMessage, this appends value's already converted text as a single new
	/// entry. A null value throws.
	/// </summary>
	public void append(ReturnData value)
	{
		this.sb.append(value.getMessage());
	}

	public ReturnData getCopy()
	{
		// The copy is made with the public constructor, so it is never locked, even when the
		// source is. obj is the same reference, not a clone.
		ReturnData returnData = new ReturnData
		{
			_isSuccess = this._isSuccess,
			error_code = this.error_code,
			obj = this.obj
		};
		returnData.apendReturnDataMessage(this);
		return returnData;
	}
}
