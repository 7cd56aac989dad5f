/*
 * Keeps one musicScript object alive across scene loads: the first copy to wake claims the static
 * instance and is kept when scenes change.
 */
using System;
using UnityEngine;

public class musicScript : MonoBehaviour
{
    public static musicScript Instance
    {
		
        get
        {
            return musicScript.instance;
        }
    }

    private void Awake()
    {
        // Any later copy, such as one in a reloaded scene, destroys itself.
        if (musicScript.instance != null && musicScript.instance != this)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
        else
        {
            musicScript.instance = this;
            UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
        }
    }
	
	private static musicScript instance;
}
