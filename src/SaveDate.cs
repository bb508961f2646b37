/*
 * Container written to and read from the JSON score file, holding one entry per level.
 */
using UnityEngine;

public class SaveDate
{
    public int[] score = new int[10];
}
