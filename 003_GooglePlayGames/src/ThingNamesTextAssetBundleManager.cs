/*
 * Text bundle manager for the thing name and description strings. A thing id becomes the key
 * "t<id>.n" for its name or "t<id>.d" for its description, which is passed to the base GetString.
 */
using System;
using UnityEngine;

public class ThingNamesTextAssetBundleManager : TextAssetBundleManager
{
    public ThingNamesTextAssetBundleManager()
        : base("big_data_strings/things_name_descriptions_ru")
    {
    }

    protected override String GetFullName(String name)
    {
        return "assets/big_data_strings_tmp/things_name_descriptions_ru/" + name + ".txt";
    }

    public String GetThingName(int thingId)
    {
        return GetString("t" + thingId + ".n");
    }

    public String GetThingDescription(int thingId)
    {
        return GetString("t" + thingId + ".d");
    }
}
