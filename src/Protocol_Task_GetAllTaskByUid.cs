/*
 * Task reply listing tasks, each with its id, its progress and a received flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class Protocol_TaskGet : BaseProtocolContent {
    public List<Protocol_Data_TaskGet> data ;

}

public class Protocol_Data_ListTaskGet { }

public class Protocol_Data_TaskGet {
    public int currentProgress;//任务进度
    public int taskId; //任务ID
    public int isreceive;
}
