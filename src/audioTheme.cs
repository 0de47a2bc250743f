/*
 * Holds audio settings and a controller reference on an object that DontDestroyOnLoad keeps alive
 * across scene loads.
 */
using System;
using UnityEngine;
 
[RequireComponent(typeof(AudioSource))]
[Serializable]
public class audioTheme : MonoBehaviour
{
    public float max;
    public float target;
 
    public float vol;
 
    public gameMasterController GMC;
   
    public AudioSource s;
 
    public void Start()
    {
        DontDestroyOnLoad(this);
    }
}
