/*
 * Loads road paths for traffic cars from a text asset holding one JSON Road per line. The editor
 * command GenerateRoadsData writes those lines from the child meshes. Each Road has two point
 * lists, one per direction. TrafficCar asks GetClosest for its next road and GetPoints for the
 * list to follow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Roads : MonoBehaviour
{
    public TextAsset roadsData; //Json-файл с данными о дорогах
    public List<Transform> skipRoads; //дороги, которые не будут включаться в Json-файл с данными о дорогах
    [Header("Debug")]
    public bool drawGizmos, drawSelected;

    static Road[] roads;

    void Awake()
    {
        //перед загрузкой уровня считываются данные о дорогах, чтобы не было тормозов
        string[] allData = roadsData.text.Trim().Split('\n');
        roads = new Road[allData.Length];
        for (int i = 0; i < roads.Length; i++)
            roads[i] = JsonUtility.FromJson<Road>(allData[i]);
    }

    //получить ближайшую дорогу
    public static Road GetClosest(Transform t, Road currentRoad)
    {
        // Picks at random among the other roads that pass Check. With none, it keeps currentRoad,
        // or falls back to the first road when currentRoad is null.
        Road[] _roads = Array.FindAll(roads, el => el != currentRoad && el.Check(t));
        return _roads.Length > 0 ?
            _roads[UnityEngine.Random.Range(0, _roads.Length)] :
            currentRoad ?? roads[0];
    }

    static Road GetClosestToTransform(Transform t, Road[] _roads)
    {
        // Scans linearly for the road whose nearer start point is closest; an empty array throws
        // at _roads[0].
        float dist = float.MaxValue, dist_ = 0;
        int ind = 0;
        for (int i = 0; i < _roads.Length; i++)
            if ((dist_ = Tools.getDistPos(t.position, _roads[i].GetPoints(t)[0])) < dist)
            {
                dist = dist_;
                ind = i;
            }
        return _roads[ind];
    }

    [ContextMenu("GenerateRoadsData")]
    void GenerateRoadsData()
    {
        //получение  json-файла по дорогам на карте
        Transform road;
        // Road meshes are read from this object's second child; any in skipRoads are left out.
        Transform carRoads = transform.GetChild(1);
        List<string> allData = new List<string>();
        for (int i = 0; i < carRoads.childCount; i++)
        {
            road = carRoads.GetChild(i);
            if (skipRoads.Find(el => el == road) == null)
                allData.Add(JsonUtility.ToJson(new SaveableRoad(road, transform.position)));
        }
        // Writes one JSON object per line, the format Awake reads back, to RoadsData.json in the
        // project's data folder.
        File.WriteAllLines(Application.dataPath + "/RoadsData.json", allData);
    }
}

public class Road
{
    public Transform t;
    public Vector3[] points;
    public Vector3[] points2;

    public bool Check(Transform t)
    {
        // A road passes when either start point is within 1000 units and Tools.IsBack returns
        // false for the nearer start.
        float d1 = Tools.getDistPos(t.position, points[0]);
        float d2 = Tools.getDistPos(t.position, points2[0]);
        if(d1 > 1000 && d2 > 1000) return false;
        return !Tools.IsBack(t, d2 < d1 ? points2[0] : points[0], 0);
    }

    public Vector3[] GetPoints(Transform t)
    {
        // Returns the list whose first point is nearer: starts 40 away for points2 and 60 for
        // points give points2, and ties give points.
        return Tools.getDistPos(t.position, points2[0]) < Tools.getDistPos(t.position, points[0]) ? points2 : points;
    }
}
