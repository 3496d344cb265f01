/*
 * Item that can be redeemed for points, with price, freight, poster images, descriptive texts,
 * link and timestamps.
 */
using UnityEngine;

public class GoodEntity 
{
    public string id;
    public string name;
    public int price;  //兑换所需积分
    public int freight;//金币
    public string poster;
    public string posterBig;
    public string desc;
    public string detail;
    public string detailUrl;
    public string creatTime;
    public string updateTime;
    public string remark;
}
