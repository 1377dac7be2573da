/*
 * Captures the current call stack as text, drops the lines from the capturing method itself, and
 * sends the result as a tracking event. GetStackTraceModelName walks the lines from the bottom up
 * so removals don't shift lines it has yet to visit, and logs the text before and after filtering.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class GzLogic
{
    public static void GetStackTraceModelNameLogic()
    {
        string curStaStr = GetStackTraceModelName();
        ABS_SYRODOR_TK.TKEventOfValue("TKE_LOG_STACK_TRACE", curStaStr);
    }

    //输出堆栈信息
    public static string GetStackTraceModelName()
    {
        //获取当前堆栈信息
        string stackTraceStr = new StackTrace(true).ToString();
        Debug.LogError("过滤前的堆栈信息：" + stackTraceStr);

        // 需要过滤掉的行（可以包含以下字符串的行）
        string[] filteredLinesContain = {"GetStackTraceModelName"  };
        // 只保留第一个的行（可以包含以下字符串的行）
        string[] filteredLinesContainOnlyFirstOne = { };

        // Because lines are visited last to first, the line kept as "at Lua" is the match nearest
        // the bottom of the trace, and matches above it are removed.
        bool isLuaFirst = false;//需要改为lua的行

        //每行的开始为\n
        List<string> stackTraceLines = new List<string>(stackTraceStr.Split('\n'));
        //遍历数据检查要过滤的行
        for (int i = stackTraceLines.Count - 1; i >= 0; i--)
        {
            string line = stackTraceLines[i];
            bool isFiltered = false;
            foreach (string filteredLine in filteredLinesContain)
            {
                // A line containing any filter string is removed, e.g. the frame of
                // GetStackTraceModelName itself.
                if (line.Contains(filteredLine))
                {
                    // 需要过滤掉的行，将其从列表中移除
                    stackTraceLines.RemoveAt(i);
                    isFiltered = true;
                    break;
                }
            }
            if (isFiltered == false)
            {
                //不检测时才需要
                foreach (string filteredLine in filteredLinesContainOnlyFirstOne)
                {
                    if (line.Contains(filteredLine))
                    {
                        if (isLuaFirst == false)
                        {
                            stackTraceLines[i] = "at Lua";
                            isLuaFirst = true;
                            break;
                        }
                        else
                        {
                            //已经有一个lu
                            stackTraceLines.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
        }


        //重新组合剩余的堆栈信息
        StringBuilder stringBuilder = new StringBuilder("");
        foreach (string line in stackTraceLines)
        {
            stringBuilder.Append(line).Append("\n");
        }
        Debug.LogError("最终的堆栈信息：" + stringBuilder.ToString());

        return stringBuilder.ToString();
    }
}
