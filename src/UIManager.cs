/*
 * Owns the menu panels and a stack of open ones; writing State is the single way to navigate. If
 * the target panel is not on the stack, the top is hidden and the target shown on top; if it is,
 * the top is popped and closed and the new top shown again. IsBusy covers the whole transition and
 * is cleared by the shown panel's callback, so requests made during it are dropped. Escape calls
 * Back on the top panel when not busy.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : Singleton<UIManager>
{
    #region Windows
    [SerializeField]
    private UIPanel mainWindow;
    [SerializeField]
    private UIPanel settingsWindow;
    [SerializeField]
    private UIPanel skinWindow;
    [SerializeField]
    private UIPanel creditWindow;
    [SerializeField]
    private UIPanel scoreWindow;
    [SerializeField]
    private UIPanel gameWindow;
    [SerializeField]
    private UIPanel pauseWindow;
    [SerializeField]
    private UIPanel gameOverWindow;
    #endregion

    public bool IsBusy { get; set; }
    public UIPanel this[MenuState state]
    {
        get
        {
            switch(state)
            {
                case MenuState.MAIN:
                    return mainWindow;
                case MenuState.SETTINGS:
                    return settingsWindow;
                case MenuState.SKIN:
                    return skinWindow;
                case MenuState.CREDIT:
                    return creditWindow;
                case MenuState.SCORE:
                    return scoreWindow;
                case MenuState.GAME:
                    return gameWindow;
                case MenuState.PAUSE:
                    return pauseWindow;
                case MenuState.GAME_OVER:
                    return gameOverWindow;
            }

            // Any state not listed falls back to the main window.
            return mainWindow;
        }
    }
    public MenuState State
    {
        get 
        {
            return UIStack.Peek().StateName;
        }
        set
        {
            if (IsBusy)
                return;

            IsBusy = true;
            // The check is on the target panel, so reaching a panel already open means going back
            // toward it.
            if (!UIStack.IsExists(this[value]))
            {
                if (UIStack.Count > 0)
                    UIStack.Peek().Hide(() =>
                    {
                        this[value].Show(() => IsBusy = false);
                    });
                else
                    this[value].Show(() => IsBusy = false);
            }
            else
            {
                // Pops only the top once; with Main and Game on the stack, asking for MAIN pops
                // and closes Game, then shows Main.
                UIStack.Pop().Close(() =>
                {
                    UIStack.Peek().Show(() => IsBusy = false);
                });
            }
        }
    }

    public SortedQueue<UIPanel> UIStack { get; private set; }

    #region MonoBehaviour
    void Awake()
    {
        UIStack = new SortedQueue<UIPanel>();
        // The stack is empty here, so the main panel is shown directly and IsBusy stays set until
        // its Show calls back.
        State = MenuState.MAIN;
    }
    private void Update()
    {
        if (IsBusy)
            return;

        if(Input.GetKeyUp(KeyCode.Escape))
        {
            // Ignored while busy, so Escape cannot interrupt a transition.
            UIStack.Peek().Back();
        }
    }
    #endregion
}
