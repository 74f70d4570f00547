/*
 * On Start, gets tempDatabase.db through DataService, drops and recreates the Person table with
 * sample rows, then prints each row to DebugText and the Unity log.
 */
using System;
using System.Collections.Generic;
using SQLite4Unity3d;
using UnityEngine;
using UnityEngine.UI;
 
public class CreateDBScript : MonoBehaviour
{
    public Text DebugText;
    // Use this for initialization
    void Start ()
    {
        StartSync();
    }
 
    private void StartSync()
    {
        var ds = new DataService("tempDatabase.db");
        ds.CreateDB();
        ToConsole(ds.GetPersons());
    }
 
    private void ToConsole(IEnumerable<Person> people)
    {
        foreach (var person in people)
        {
            ToConsole(person.ToString());
        }
    }
 
    private void ToConsole(string msg)
    {
        // Appends, so earlier messages stay visible.
        DebugText.text += System.Environment.NewLine + msg;
        Debug.Log(msg); 
    }
}
