using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Точка в линии, которая может быть сериализована
/// </summary>
[System.Serializable]
public class LinePoint 
{
    public float x;
    public float y;

    /// <summary>
    /// Only x and y are kept; z is dropped when stored and comes back as 0 in GetLinePoints.
    /// </summary>
    public LinePoint(float x, float y)
    {
        this.x = x;
        this.y = y;
    }
}

/// <summary>
/// Сохраняемый в игре объект
/// </summary>
[Serializable]
public class SaveGameObject 
{
    public float x; // позиция
    public float y;
    public float rotation; // поворот
    public GOType type; // тип объекта
    /// <summary>
    /// id matches RestorebleObject.id for shapes; it stays 0 for lines.
    /// </summary>
    public int id; // уникальный int, используется для соотношения упасованых данных с их игровым
            // объектом, к-й представлен в таком виде

    // список точек, в случае, если объект имеет тип line
    public List<LinePoint> points;

    // игровой объект, к-й был связан с этим объектом
    [NonSerialized]
    public GameObject handle;


    public void AddPoints(List<Vector3> vPoints)
    {
        points = new List<LinePoint>();
        foreach (Vector3 tV in vPoints)
        {
            points.Add(new LinePoint(tV.x, tV.y));
        }
    }

    public List<Vector3> GetLinePoints()
    {
        List<Vector3> vPoints = new List<Vector3>();
        // Throws when points is null, which is the case for non-line objects.
        foreach(LinePoint lp in points)
        {
            vPoints.Add(new Vector3(lp.x, lp.y, 0.0f));
        }
        return vPoints;
    }
}
