/*
 * Returns the character at a zero-based index of the text asset, as a string.
 */
using System;
using UnityEngine;

[Serializable]
public class ParseTextFileForCharacter : MonoBehaviour
{
    public TextAsset textFile;
    public virtual string GetCharacter(int location)
    {
        return this.textFile.text[location].ToString();
    }
}
