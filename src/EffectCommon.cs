/*
 * Callback signature delivering a loaded effect GameObject along with its effect id.
 */
using UnityEngine;

public delegate void EffectLoadFinish(GameObject effect, int objeffectid);
