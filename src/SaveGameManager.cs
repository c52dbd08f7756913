/*
 * Snapshots a level's movable objects and drawn lines so the level can be saved and put back. The
 * constructor records tagged objects that carry RestorebleObject, and NewLineObject adds each
 * drawn line. ToString refreshes positions from the live objects and packs everything with
 * BinaryFormatter into Base64. FromString unpacks that string, accepting only the saved-level
 * types, and reattaches figures to live objects by id. RestoreObjects then moves figures back and
 * rebuilds lines through DrawLineManager. The objects must exist in the scene when the manager is
 * constructed or decoded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// Записанный уровень
/// </summary>
[Serializable]
public class SavedLevelData 
{
    // информация обо всех перемещаемых объектах на сцене
    public List<SaveGameObject> playObjects;

    // сколько звезд набрал игрок
    public int starsCount;

    public SavedLevelData()
    {
        // The list starts out empty, so adding needs no null check.
        playObjects = new List<SaveGameObject>();
    }
}

public class SaveGameManager 
{
    public SavedLevelData savedData;

    // сохранение исходных позиций объектов
    public SaveGameManager()
    {
        savedData = new SavedLevelData();
        
        // Only objects with the "LevelShape" tag that also carry RestorebleObject are recorded.
        // The Truck component decides between truck and figure.
        GameObject[] objects = GameObject.FindGameObjectsWithTag("LevelShape");

        // сохранение позиции всех перемещаемых объектов
        foreach (GameObject go in objects)
        {
            RestorebleObject resObj = go.GetComponent<RestorebleObject>();
            if (resObj != null)
            {
                SaveGameObject savedGO = new SaveGameObject();
                if (go.GetComponent<Truck>() != null)
                {
                    savedGO.type = GOType.truck;
                }
                else
                {
                    savedGO.type = GOType.figure;
                }
                // Ids link saved data back to objects in FindObjectById; if two objects share an
                // id, the first one recorded wins.
                savedGO.id = resObj.id;
        
                savedGO.handle = go;
        
                savedData.playObjects.Add(savedGO);
            }
        }
    }

    /// <summary>
    /// Запомнить линию
    /// </summary>
    /// <param name="points"></param>
    public void NewLineObject(List<Vector3> points, GameObject lHandle)
    {       
        SaveGameObject savedGO = new SaveGameObject();
        savedGO.handle = lHandle;
        savedGO.type = GOType.line;
        // Only x and y are kept as LinePoints; z is dropped.
        savedGO.AddPoints(points);
        savedData.playObjects.Add(savedGO);
    }

    /// <summary>
    /// Обновление информации о всех перемещаемых фигурах
    /// </summary>
    private void UpdateFiguresData()
    {
        foreach (SaveGameObject sgo in savedData.playObjects)
        {
            if (sgo.type == GOType.figure || sgo.type == GOType.truck)
            {
                // A destroyed object compares equal to null in Unity, so it keeps its last stored
                // pose.
                if (sgo.handle != null)
                {
                    Transform go = sgo.handle.transform;
                    sgo.x = go.position.x;
                    sgo.y = go.position.y;
                    sgo.rotation = go.eulerAngles.z;
                }                
            }
        }
    }

    /// <summary>
    /// Уничтожение всех линий на сцене
    /// </summary>
    public void DestroyLineObjects()
    {
        foreach (SaveGameObject sgo in savedData.playObjects)
        {
            if (sgo.type == GOType.line)
            {
                // Handles stay in the list after the objects are destroyed; RestoreObjects
                // replaces them with the rebuilt lines.
                UnityEngine.Object.Destroy(sgo.handle);
            }
        }
    }

    /// <summary>
    /// Восстановление позиций всех объектей
    /// </summary>
    public void RestoreObjects()
    {
        foreach (SaveGameObject sgo in savedData.playObjects)
        {
            if (sgo.type == GOType.line)
            {
                // The new handle lets a later DestroyLineObjects remove the rebuilt line.
                sgo.handle = Singleton<DrawLineManager>.instance.BuildLine(sgo);
            }
            else if (sgo.type == GOType.figure || sgo.type == GOType.truck)
            {
                if (sgo.handle != null)
                {
                    Rigidbody2D rb = sgo.handle.GetComponent<Rigidbody2D>();

                    if (rb != null)
                    {
                        // The body is kinematic only while its transform is set directly, then
                        // dynamic again, so it simulates from the restored pose.
                        rb.isKinematic = true; // Form fix flip
                    }

                    sgo.handle.transform.position = new Vector3(sgo.x,
                                                            sgo.y,
                                                            sgo.handle.transform.position.z);
                    // Only the z angle is saved, so x and y rotation come back as 0.
                    sgo.handle.transform.rotation = Quaternion.Euler(new Vector3(0, 0, sgo.rotation));

                    if (rb != null)
                    {
                        rb.isKinematic = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// обновление информации по всем объектам, создавших линии
    /// </summary>
    private void UpdateObjectsData()
    {
        // Unlike UpdateFiguresData, this also refreshes lines from their handles.
        foreach (SaveGameObject sgo in savedData.playObjects)
        {
            if (sgo.handle != null)
            {
                Transform go = sgo.handle.transform;
                sgo.x = go.position.x;
                sgo.y = go.position.y;
                sgo.rotation = go.rotation.eulerAngles.z;
            }
        }
    }

    public override string ToString()
    {
        // Poses are read from the live scene here, so the string reflects the current positions
        // and not those at construction.
        UpdateObjectsData();
        UpdateFiguresData();
        byte[] arrBytes = ObjectToByteArray(savedData);
        return Convert.ToBase64String(arrBytes);
    }

    /// <summary>
    /// Searches the current savedData, figures and trucks only, and returns null when no id
    /// matches.
    /// </summary>
    private GameObject FindObjectById(int id)
    {
        foreach (SaveGameObject sgo in savedData.playObjects)
        {
            if (sgo.type == GOType.figure || sgo.type == GOType.truck)
            {
                if (sgo.id == id)
                {
                    return sgo.handle;
                }
            }
        }
        return null;
    }

    public void FromString(string sData)
    {
        byte[] arrBytes = Convert.FromBase64String(sData);
        SavedLevelData data = (SavedLevelData)ByteArrayToObject(arrBytes);

        foreach (SaveGameObject sgo in data.playObjects)
        {
            // Handles are not serialized. Lines decoded here keep a null handle until
            // RestoreObjects rebuilds them.
            if (sgo.type == GOType.figure || sgo.type == GOType.truck)
            {
                sgo.handle = FindObjectById(sgo.id);
            }
        }

        // This must come after the loop, because FindObjectById reads the previous savedData.
        savedData = data;
    }

    // Convert an object to a byte array
    private byte[] ObjectToByteArray(System.Object obj)
    {
        if (obj == null)
            return null;
        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();
        bf.Serialize(ms, obj);

        return ms.ToArray();
    }

    // Convert a byte array to an Object
    private System.Object ByteArrayToObject(byte[] arrBytes)
    {
        MemoryStream memStream = new MemoryStream();
        BinaryFormatter binForm = new BinaryFormatter();
        // The binder is asked to resolve each type name that is read from the stream.
        binForm.Binder = new SavedDataBinder();
        memStream.Write(arrBytes, 0, arrBytes.Length);
        // The stream position is at the end after Write, so it is moved back to 0 before reading.
        memStream.Seek(0, SeekOrigin.Begin);
        return binForm.Deserialize(memStream);
    }

    // Разрешает при чтении только типы сохраненного уровня
    private sealed class SavedDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // If the assembly-qualified name does not resolve, type is null and the name is
            // rejected below.
            Type type = Type.GetType(typeName + ", " + assemblyName);

            Type checkedType = type;
            // Array types are checked by their element type; SaveGameObject[] is checked as
            // SaveGameObject.
            while (checkedType != null && checkedType.IsArray)
            {
                checkedType = checkedType.GetElementType();
            }

            if (checkedType != null &&
                (checkedType == typeof(SavedLevelData) ||
                 checkedType == typeof(SaveGameObject) ||
                 checkedType == typeof(LinePoint) ||
                 checkedType == typeof(GOType) ||
                 checkedType == typeof(List<SaveGameObject>) ||
                 checkedType == typeof(List<LinePoint>)))
            {
                return type;
            }

            // Any other type ends deserialization here, and the exception passes out of
            // FromString.
            throw new SerializationException("Unexpected type in saved data: " + typeName);
        }
    }
}
