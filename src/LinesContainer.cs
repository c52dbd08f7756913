/*
 * Stores a list of drawn lines as XML, one help file per level number. Save writes it into the
 * project's Resources folder and Read loads it back as a text asset.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Text;

[XmlRoot("MonsterCollection")]
public class LinesContainer
{
    [XmlArray("Lines")]
    [XmlArrayItem("Points")]
    public List<LineRecord> lines = new List<LineRecord>();
    string helpPath = "Help/";

    public void Save(int level)
    {
        // An editor-only project path; the .xml extension makes it a text asset that Resources.Load
        // finds.
        string path = "Assets/Resources/Help/help" + level.ToString() + ".xml";

        XmlSerializer serializer = new XmlSerializer(typeof(LinesContainer));
        FileStream stream = new FileStream(path, FileMode.Create);
        StreamWriter textWriter = new StreamWriter(stream, Encoding.UTF8);
        serializer.Serialize(textWriter, this);
        textWriter.Close();
    }

    public void Read(int level)
    {
        // Resources.Load takes a path without an extension, so level 4 reads "Help/help4", which
        // matches Save's help4.xml.
        string resPath = helpPath + "help" + level.ToString();

        TextAsset txAsset = Resources.Load(resPath) as TextAsset;
        byte[] bytes = Encoding.UTF8.GetBytes(txAsset.text);

        XmlSerializer serializer = new XmlSerializer(
                                        typeof(LinesContainer));
        MemoryStream stream = new MemoryStream(bytes);
        LinesContainer tempMCollection = 
                 serializer.Deserialize(stream) as LinesContainer;

        // Read replaces the current lines instead of merging into them.
        this.lines = tempMCollection.lines;
        stream.Close();
    }
}
