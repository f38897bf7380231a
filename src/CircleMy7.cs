/*
 * Component with empty Start and Update, so it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class CircleMy7 : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
