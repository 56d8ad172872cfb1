/*
 * Sits on an on-screen touch area with its own direction. In touch mode, pressing sets the input
 * manager's direction to it, and releasing clears it only if it is still this area's direction.
 * Lifting one finger therefore does not cancel another area pressed later.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TapCatcher : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    private Dirrection dirrection;
    /// <summary>
    /// Looked up once on first use, then cached.
    /// </summary>
    private GameManager gManager;
    private GameManager GManager
    {
        get
        {
            if (gManager == null)
                gManager = Singleton<GameManager>.Instance;
            return gManager;
        }
    }

    private InputManager iManager;
    private InputManager IManager
    {
        get
        {
            if (iManager == null)
                iManager = Singleton<InputManager>.Instance;
            return iManager;
        }
    }

    #region IPointerHandler
    public void OnPointerDown(PointerEventData eventData)
    {
        if (GManager.InputMode != InputMode.TOUCH)
            return;
        IManager.Current = dirrection;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (GManager.InputMode != InputMode.TOUCH)
            return;
        // Another area may have taken over since this press; only this area's own direction is
        // cleared.
        if (IManager.Current == dirrection)
            IManager.Current = Dirrection.NONE;
    }
    #endregion
}
