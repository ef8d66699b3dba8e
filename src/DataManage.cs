/*
 * Loads game tables through a lazily created singleton: Init reads hints and goods from bundled
 * JSON and level progress from the level config file, copying the bundled Level JSON there on
 * first run. Barrier data is loaded the same way on first request and then cached. SetLevelData
 * saves the whole level list and raises onUpdataLevel for listeners.
 */
using LitJson;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Util;

public class DataManage
{
    private static DataManage ins;

    public List<LevelData> levelList = new List<LevelData>();

    public List<HintData> hintList = new List<HintData>();

    public List<GoodsData> goodsList = new List<GoodsData>();

    public static DataManage Instance
    {
        get
        {
            if (ins == null)
            {
                ins = new DataManage();
            }
            return ins;
        }
    }

    private BarrierData barrier;

    public void Init()
    {
        GetHintData();
        GetGoodsData();
        GetLevelData();
    }

    public void SetBarrierData(BarrierData barrierData)
    {
        MiscUtils.CreateTextFile(UtilPath.setConfigPath, JsonMapper.ToJson(barrierData));
    }

    public BarrierData GetBarrierData()
    {
        if (barrier == null)
        {
            // The result is cached in barrier; SetBarrierData writes the file but leaves this
            // cache unchanged.
            if (File.Exists(UtilPath.setConfigPath))
            {
                barrier = JsonMapper.ToObject<BarrierData>(
                    File.ReadAllText(UtilPath.setConfigPath)
                );
            }
            else
            {
                string str = ResourcesManager.Instance.GetJson("Barrier");
                MiscUtils.CreateTextFile(UtilPath.setConfigPath, str);
                barrier = JsonMapper.ToObject<BarrierData>(str);
            }
        }
        return barrier;
    }

    public void SetLevelData(LevelData select)
    {
        // Saves the entire levelList, not just select, so a change persists only if the edited
        // object is inside levelList; select is only passed to the event.
        MiscUtils.CreateTextFile(UtilPath.levelConfigPath, JsonMapper.ToJson(levelList));
        onUpdataLevel.Fire(select);
    }

    private void GetLevelData()
    {
        string str = ResourcesManager.Instance.GetJson("Level");
        // The bundled text is read first but used only when no saved file exists; after that,
        // saved progress wins.
        if (!File.Exists(UtilPath.levelConfigPath))
        {
            MiscUtils.CreateTextFile(UtilPath.levelConfigPath, str);
            levelList = JsonMapper.ToObject<List<LevelData>>(str);
        }
        else
        {
            string txt = File.ReadAllText(UtilPath.levelConfigPath);
            levelList = JsonMapper.ToObject<List<LevelData>>(txt);
        }
    }

    private void GetHintData()
    {
        string str = ResourcesManager.Instance.GetJson("Tip");
        // An empty string keeps the empty list the field started with.
        if (str != "")
        {
            hintList = JsonMapper.ToObject<List<HintData>>(str);
        }
        else
        {
            Debug.Log("not have tip");
        }
    }

    private void GetGoodsData()
    {
        string str = ResourcesManager.Instance.GetJson("Goods");
        if (str != "")
        {
            goodsList = JsonMapper.ToObject<List<GoodsData>>(str);
        }
        else
        {
            Debug.Log("not have Goods");
        }
    }

    public Param1Actions<LevelData> onUpdataLevel = new Param1Actions<LevelData>();
}
