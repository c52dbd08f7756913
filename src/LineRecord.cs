/*
 * Holds one drawn line's points for XML serialization.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Collections.Generic;

[XmlRoot("DrawCollection")]
public class LineRecord
{
    public List<Vector3> line;
}
