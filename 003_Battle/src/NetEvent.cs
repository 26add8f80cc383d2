/*
 * Holds one network status event with an integer parameter.
 */
using UnityEngine;

public class NetEvent{
	public eNetEvent eEvent;
	public int nParam;
	public NetEvent(){
	}
}
