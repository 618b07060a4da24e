/*
 * Attaching it adds no behaviour, because Start and Update are empty.
 */
using UnityEngine;

public class EmptyBehaviour14 : MonoBehaviour 
{	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
}
