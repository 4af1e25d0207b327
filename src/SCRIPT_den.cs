/*
 * Attaches no behaviour: its Start, Update and Main are empty.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_den :  MonoBehaviour  {

public virtual void Start () {  

}

public virtual void Update () 
{        

}

public virtual void Main()
{
	
}

}
