/*
 * Holds weighted ad and H5 entries, filled by LitJson from the remote config, and picks one key
 * per ad slot by a weighted random draw. Each list type is first copied into plain WeightEntity
 * key/weight pairs, and one shared routine draws from those. An empty list, or a draw that selects
 * nothing, yields key 1. The H5 getters turn the drawn key back into an entity by looking it up in
 * the same list.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class ConfigEntity
{
    public List<ADEntity> splashEntities;
    public List<ADEntity> rewardEntities;
    public List<ADEntity> fullEntities;   
    public List<ADEntity> bannerEntities;// 底部Banner广告
    public List<H5Entity> h5Entities;// H5广告
    public List<H5Entity> h5EntitiesIOS;// H5广告

    public ConfigEntity()
    {
        // Starting with empty lists means a fresh entity answers every draw with 1 and every H5
        // lookup with null.
        this.splashEntities = new List<ADEntity>();
        this.rewardEntities = new List<ADEntity>();
        this.fullEntities = new List<ADEntity>();
        this.bannerEntities = new List<ADEntity>();
        this.h5Entities = new List<H5Entity>();
        this.h5EntitiesIOS = new List<H5Entity>();
    }

    //某类型的开屏广告
    public int getSplashKeyByWeight()
    {
        return ConfigEntity.getWeightedRandom(splashEntities);
    }

    public int getRewardKeyByWeight()
    {
        return ConfigEntity.getWeightedRandom(rewardEntities);
    }

    public int getFullKeyByWeight()
    {
        return ConfigEntity.getWeightedRandom(fullEntities);
    }

    public int getBannerKeyByWeight()
    {
        return ConfigEntity.getWeightedRandom(bannerEntities);
    }

    public H5Entity getH5EntityByWeight()
    {
        int key = ConfigEntity.getWeightedRandom(h5Entities);

        // Returns the first entry with the drawn key, so entries sharing a key always resolve to
        // the earliest one.
        foreach (H5Entity temp in h5Entities)
        {
            if (key == temp.key)
            {
                return temp;
            }
        }
        return null;
    }

    public H5Entity getH5EntityIOSByWeight()
    {
        int key = ConfigEntity.getWeightedRandom(h5EntitiesIOS);

        foreach (H5Entity temp in h5EntitiesIOS)
        {
            if (key == temp.key)
            {
                return temp;
            }
        }
        return null;
    }

    /// <summary>
    /// Draws an integer below the total weight, then subtracts each weight in list order until the
    /// remainder turns negative. Example: weights 10 and 30 give a total of 40; a draw of 25 leaves
    /// 15 after the first and -15 after the second, so the second key is returned. Entries with
    /// weight 0 are never picked, and all-zero weights fall through to 1.
    /// </summary>
    public static int getWeightedRandom(List<WeightEntity> weightBeanList)
    {
        if (weightBeanList == null || weightBeanList.Count == 0)
        {
            return 1;
        }
        int tempTotalWeight = 0;
        foreach (WeightEntity weightBean in weightBeanList)
        {
            tempTotalWeight += weightBean.weight;
        }
        // The int overload of Range excludes the upper bound, so the result lies from 0 to total
        // minus 1.
        int random = UnityEngine.Random.Range(0, tempTotalWeight);
        foreach (WeightEntity weightBean in weightBeanList)
        {
            random -= weightBean.weight;
            if (random < 0)
            {
                UnityEngine.Debug.Log("getWeightedRandom" + weightBean.key);
                return weightBean.key;
            }
        }
        return 1;
    }

    /// <summary>
    /// Copies only key and weight; the ADEntity list must not be null.
    /// </summary>
    public static int getWeightedRandom(List<ADEntity> weightBeanList)
    {
        List<WeightEntity> l = new List<WeightEntity>();
        foreach (ADEntity entity in weightBeanList)
        {
            WeightEntity entity1 = new WeightEntity();
            entity1.key = entity.key;
            entity1.weight = entity.weight;
            l.Add(entity1);
        }
        return getWeightedRandom(l);
    }

    public static int getWeightedRandom(List<H5Entity> weightBeanList)
    {
        List<WeightEntity> l = new List<WeightEntity>();
        foreach (H5Entity entity in weightBeanList)
        {
            WeightEntity entity1 = new WeightEntity();
            entity1.key = entity.key;
            entity1.weight = entity.weight;
            l.Add(entity1);
        }
        return getWeightedRandom(l);
    }
}
