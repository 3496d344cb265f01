/*
 * Record of one cash transaction: amount, source and task, resulting balance, withdrawal type,
 * serial number and timestamps.
 */
using UnityEngine;

public class CashTransEntity 
{
    public string id;
    public string userId;
    public int sum;
    //addCash的时候为必填    来源：6026
    public string source;

    //任务ID
    public string taskCode;
    public string taskDesc;
    public int balanceNow;
    public string withdrawType;
    public string transSerialNum;
    public string createTime;
    public string updateTime;
}
