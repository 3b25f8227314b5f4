/*
 * Callback signature that hands back a single Unity GameObject.
 */
using UnityEngine;


public delegate void GetObjBack(GameObject obj);
