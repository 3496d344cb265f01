/*
 * Word entry with fields pron, word and expl, all strings.
 */
using UnityEngine;

public class Word
{
    public string pron;
    public string word;
    public string expl;
}
