/*
 * Record of one item redemption: the item's identity and images, order ID, recipient name, phone
 * and address, count, points spent, shipping details, freight and timestamps.
 */
using UnityEngine;

public class GoodTransEntity 
{
    public string id;
    public string userId;
    public string goodId;
    public string goodName;
    public string goodPicture;
    public string goodDetail;
    public string orderId;
    public string name;
    public string phoneNum;
    public int count;
    public int amount;//兑换所需积分
    public string address;
    public string epressCompany;
    public string expressNum;
    public string shipStatus;
    public int freight;
    public string createTime;
    public string updateTime;
}
