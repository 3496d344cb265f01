/*
 * Test MonoBehaviour with click handlers. One logs the start-index groups that
 * MyUtility.GetPosStartArray returns for the inspector values. The others spawn a gold-add
 * animation prefab under the Canvas and log when it finishes.
 */
using UnityEngine;
using System.Collections.Generic;


public class MyTest : MonoBehaviour
{
    public int targetIndex;
    public int arrayLength;
    public int constLength;

    public GameObject prefabGoldAddAni1;
    public GameObject prefabGoldAddAni2;
    public GameObject prefabGoldAddAni2Min;
    public Transform transStart;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Builds a string with one group per start index, each listing constLength consecutive indices
    /// joined by '-' and ended by '###'; e.g. starts 0 and 5 with constLength 3 log
    /// [0-1-2###5-6-7###].
    /// </summary>
    public void ClickTest()
    {
        //各数组起始位置索引
        List<int> arrayIndex = MyUtility.GetPosStartArray(targetIndex, arrayLength, constLength);
        string result = "[";
        for (int i = 0; i < arrayIndex.Count; ++i)
        {
            int index = arrayIndex[i];
            for (int j = 0; j < constLength; j++)
            {
                if (j != (constLength - 1))
                {
                    result += (index + j) + "-";
                }
                else
                {
                    result += (index + j);
                }
            }

            result += "###";
        }
        result += "]";
        Debug.Log(result);
    }

    public void ClickTest1()
    {
        GameObject nodeParent = GameObject.Find("Canvas");
        // Needs scene objects named Canvas and Canvas/Button; GameObject.Find returns null
        // otherwise and the following accesses throw.
        GameObject objGoldAni = UnityEngine.Object.Instantiate(prefabGoldAddAni1, nodeParent.transform);
        GoldAddAni1 goldAni = objGoldAni.GetComponent<GoldAddAni1>();
        goldAni.transTarget = GameObject.Find("Canvas/Button").transform;
        goldAni.action = () => {
            Debug.Log("播放完毕");
        };
    }

    /// <summary>
    /// Unlike ClickTest1, GoldAddAni2 also takes the start transform from the inspector.
    /// </summary>
    public void ClickTest2()
    {
        GameObject nodeParent = GameObject.Find("Canvas");
        GameObject objGoldAni = UnityEngine.Object.Instantiate(prefabGoldAddAni2, nodeParent.transform);
        GoldAddAni2 goldAni = objGoldAni.GetComponent<GoldAddAni2>();
        goldAni.transStart = transStart;
        goldAni.transTarget = GameObject.Find("Canvas/Button1").transform;
        goldAni.action = () => {
            Debug.Log("播放完毕");
        };
    }
    public void ClickTest3()
    {
        GameObject nodeParent = GameObject.Find("Canvas");
        // Same as ClickTest2 but with the smaller prefab variant, which must also carry a
        // GoldAddAni2 component.
        GameObject objGoldAni = UnityEngine.Object.Instantiate(prefabGoldAddAni2Min, nodeParent.transform);
        GoldAddAni2 goldAni = objGoldAni.GetComponent<GoldAddAni2>();
        goldAni.transStart = transStart;
        goldAni.transTarget = GameObject.Find("Canvas/Button1").transform;
        goldAni.action = () => {
            Debug.Log("播放完毕");
        };
    }
}
