/*
 * Asset holding one text per level, indexed by level number.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "new words" ,fileName = "Words")]

public class SayScripts : ScriptableObject
{

    [TextArea]
    public List<string> say;

}
