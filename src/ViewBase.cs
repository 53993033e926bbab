using UnityEngine;

/// <summary>
/// A screen that ViewManager shows and hides.
/// </summary>
public class ViewBase : MonoBehaviour
{
    public virtual void Enter()
    {
        gameObject.SetActive(true);
    }

    public virtual void Exit()
    {
        gameObject.SetActive(false);
    }
}
