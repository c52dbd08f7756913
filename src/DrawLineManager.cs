/*
 * Turns a pointer press, drag and release into a physical line. While the button is held, Update
 * gathers screen positions. On release with at least two points, MakeLine builds an object with a
 * LineRenderer, an EdgeCollider2D along the same points and a Rigidbody2D. The line goes to
 * GameSceneManager's save manager when one exists, and eOnstopDraw is raised with the points.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws lines with the pointer: a press starts a line, dragging adds points, the release builds
/// the line object and raises eOnstopDraw with the line's points.
/// </summary>
public class DrawLineManager : Singleton<DrawLineManager>
{
    public static string eOnstopDraw = "OnStopDraw";

    /// <summary>
    /// While true, Update returns at once, so an unfinished stroke is neither extended nor ended
    /// until unlocked.
    /// </summary>
    public bool lockInput = false;

    private List<Vector3> points;

    void Update()
    {
        if (lockInput)
        {
            return;
        }

        // A press starts a new list; between strokes points is null, so nothing is gathered.
        if (Input.GetMouseButtonDown(0))
        {
            points = new List<Vector3>();
        }
        if (points == null)
        {
            return;
        }

        Vector3 point = new Vector3(Input.mousePosition.x, Input.mousePosition.y);
        // A position equal to the last one is skipped, so holding still adds no points.
        if (Input.GetMouseButton(0) && (points.Count == 0 || points[points.Count - 1] != point))
        {
            points.Add(point);
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Одна точка - это не линия
            if (points.Count > 1)
            {
                GameObject line = MakeLine(points);
                if (Singleton<GameSceneManager>.instance != null)
                {
                    Singleton<GameSceneManager>.instance.sgm.NewLineObject(points, line);
                }
                EventManager.SetEvent(eOnstopDraw, points);
            }
            // Cleared on every release, including a one-point stroke that built nothing.
            points = null;
        }
    }

    /// <summary>
    /// Линия по сохраненным точкам
    /// </summary>
    public GameObject BuildLine(SaveGameObject sgo)
    {
        return MakeLine(sgo.GetLinePoints());
    }

    private GameObject MakeLine(List<Vector3> linePoints)
    {
        GameObject line = new GameObject("Line");
        LineRenderer lineRenderer = line.AddComponent<LineRenderer>();
        lineRenderer.positionCount = linePoints.Count;
        lineRenderer.SetPositions(linePoints.ToArray());

        Vector2[] edge = new Vector2[linePoints.Count];
        for (int i = 0; i < edge.Length; i++)
        {
            // The conversion to Vector2 drops z.
            edge[i] = linePoints[i];
        }
        line.AddComponent<EdgeCollider2D>().points = edge;
        line.AddComponent<Rigidbody2D>();
        return line;
    }
}
