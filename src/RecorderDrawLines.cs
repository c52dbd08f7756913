/*
 * Records every finished line, taken from DrawLineManager's stop-draw event, into a
 * LinesContainer. It saves or reloads that container for a level through the container's XML
 * methods.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RecorderDrawLines : Singleton<RecorderDrawLines> 
{
    public LinesContainer container;

    void OnNewLine(object arg)
    {
        // The event argument must be a List<Vector3>.
        List<Vector3> points = (List<Vector3>)arg;
        LineRecord ls = new LineRecord();
        ls.line = points;
        container.lines.Add(ls);
    }
    
	// Use this for initialization
	void Start () 
    {
        container = new LinesContainer();
        EventManager.Subscribe(DrawLineManager.eOnstopDraw, OnNewLine);
	}
    
    public void Reset()
    {
        container = new LinesContainer();
    }
    
    void OnDestroy()
    {
        EventManager.Unsubscribe(DrawLineManager.eOnstopDraw, OnNewLine);
    }

    /// <summary>
    /// Сохранение линий в файл
    /// </summary>
    /// <param name="level"></param>
    public void SaveLines(int level)
    {
        // The container is null if SaveLines runs before Start.
        if (container == null)
        {
            Reset();
        }

        container.Save(level);
    }

    /// <summary>
    /// Чтение линий из файла
    /// </summary>
    /// <param name="level"></param>
    public void ReadLines(int level)
    {
        // Loading discards any lines recorded so far.
        Reset();
        container.Read(level);
    }
}
