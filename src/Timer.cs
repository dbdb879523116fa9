/*
 * Adds each frame's elapsed seconds to the shared AppController.AdTimer counter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Timer : MonoBehaviour
{

    void Start()
    {
		
    }
	
	void Update()
    {
        AppController.AdTimer += Time.deltaTime;
    }
}
