using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnabledDisabled : MonoBehaviour {

	private void Start () {
		
	}

	private void Update () {
	    if (gameObject.activeInHierarchy) {
            StartCoroutine(wait());
	    }	
	}

    /// <summary>
    /// Turns this object off two seconds after it becomes active.
    /// </summary>
    IEnumerator wait() {
        yield return new WaitForSeconds(2f);
        gameObject.SetActive(false);
    }
}
