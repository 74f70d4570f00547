/*
 * On Start, opens existing.db through DataService, which copies it from the app package on first
 * run, then prints each Person row to DebugText and the log.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ExistingDBScript : MonoBehaviour
{
    public Text DebugText;

    // Use this for initialization
    void Start()
    {
        var ds = new DataService("existing.db");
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
        DebugText.text += System.Environment.NewLine + msg;
        Debug.Log(msg);
    }
}
