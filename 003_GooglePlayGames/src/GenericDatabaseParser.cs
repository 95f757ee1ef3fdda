/*
 * Loads a delimited text asset from an asset bundle into a keyed dictionary, and subclasses turn
 * each line's tokens into entries in ParseData. InitializeDatabase is a coroutine that cuts the
 * text into fixed-size token groups and pauses after every 500 lines, spreading the load over
 * frames. Because the dictionary is emptied first and filled as lines are parsed, GetData during
 * loading sees only the lines read so far.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class GenericDatabaseParser<TK, T>
{
    protected Dictionary<TK, T> Database;
    private readonly int _tokensInLine;
    private readonly string _resource;

    protected GenericDatabaseParser(int tokensInLine, string resource)
    {
        this._tokensInLine = tokensInLine;
        _resource = resource;
    }

    private string NextToken(string s, int index, out int newIndex, char separator)
    {
        int thingIndex = s.IndexOf(separator, index);
        if (thingIndex >= 0)
        {
            // An empty field, as between two adjacent ';', gives string.Empty; only spaces are
            // trimmed, not tabs.
            string token = thingIndex - index <= 0 ? string.Empty : s.Substring(index, thingIndex - index);
            newIndex = thingIndex + 1;
            return token.Trim(' ');
        }
        
        // With no separator left, the rest of the text is the token and the index jumps to the
        // end, which ends the outer loop.
        newIndex = s.Length;
        return s.Substring(index).Trim(' ');
    }

    protected abstract void ParseData(string[] data);

    public IEnumerator InitializeDatabase(AssetBundle assetBundle)
    {
        if (Database == null)
        {
            Database = new Dictionary<TK, T>();
        }
        else
        {
            Database.Clear();
        }

        // The cast fails if the named asset is not a TextAsset.
        string config = ((TextAsset) assetBundle.LoadAsset(_resource)).text;

        int index = 0;
        int size = config.Length;
        int lineCounter = 0;
        // The same buffer is reused for every line, so ParseData must copy out the strings it
        // keeps rather than hold on to the array.
        string[] buffer = new string[_tokensInLine];
        
        while (index < size)
        {
            for (int i = 0; i < _tokensInLine; i++)
            {
                if (i < _tokensInLine - 1)
                {
                    // Fields except the last end at ';'. The last ends at '\r', and index++ skips
                    // the '\n' after it. For "7;ab;x\r\n" with three tokens this gives "7", "ab"
                    // and "x", and index ends at 8, the text length.
                    buffer[i] = NextToken(config, index, out index, ';');
                }
                else
                {
                    buffer[i] = NextToken(config, index, out index, '\r');
                    index++;
                }
            }
            ParseData(buffer);

            lineCounter++;
            if (lineCounter % 500 == 0)
            {
                yield return null;
            }
        }
    }

    public T GetData(TK key)
    {
        if (Database != null)
        {
            T value;
            if (Database.TryGetValue(key, out value))
            {
                return value;
            }
        }
        else
        {
            Debug.LogError(string.Format("Database {0} is still not initialized, but GetData called", _resource));
        }

        // A key that is missing is not logged; it just returns default(T).
        return default(T);
    }
}
