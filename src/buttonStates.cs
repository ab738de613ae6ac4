/*
 * Enumerates action states; NONE, listed first, is the default zero value.
 */
using UnityEngine;

public enum buttonStates{
	NONE,
    PICKUP,
	DROP,
	THROW,
	PLACE,
	SAUNA,
	SHOWER,
	DRINK,
}
