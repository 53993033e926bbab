/*
 * Empty base type that lets single items and groups share one stage list.
 */
using UnityEngine;

public class LaJiStage : MonoBehaviour
{
    
}
