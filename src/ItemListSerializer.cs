/*
 * Reads a JSON array from a text asset with JsonFx and appends each item to the list passed in at
 * construction, which the caller keeps sharing.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Pathfinding.Serialization.JsonFx;

public class ItemListSerializer<T> where T : class, new()
{
    public List<T> item;
    private TextAsset textAsset;
    public ItemListSerializer(List<T> item, TextAsset textAsset)
    {
        this.item = item;
        this.textAsset = textAsset;
    }

    public void Load()
    {
        try
        {
            string jsonText;
            jsonText = textAsset.text;

            T[] itemArray = JsonReader.Deserialize<T[]>(jsonText);

            foreach (T item in itemArray)
            {
                this.item.Add(item);
            }
        }
        catch (Exception e)
        {
            // Any failure, such as bad JSON or a missing asset, is only logged. Parsing ends
            // before adding, so a parse error adds nothing.
            Debug.Log(e.Message);
        }
    }
}
