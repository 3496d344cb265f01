/*
 * Holds the user, task and the cash and point balances returned after a balance add.
 */
using UnityEngine;
/// <summary>
/// 增加积分，金额返回实体类
/// </summary>
public class AddBalanceEntity 
{
    public string userId;
    public string taskCode;
    public string taskDesc;
    public int cashBalance;
    public int pointBalance;
}
