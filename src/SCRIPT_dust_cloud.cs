/*
 * Keeps its game object alive across scene loads and otherwise does nothing.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_dust_cloud: MonoBehaviour {

public virtual void Start () 
{

}

public virtual void Update ()
{

}

public virtual void Awake() 
{
DontDestroyOnLoad(transform.gameObject);
}

public virtual void Main()
{
	
}
}
