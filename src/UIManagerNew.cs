/*
 * Owns the scene's views, shows one at a time, and keeps a stack of earlier views for ShowLast.
 * Awake initializes and hides every view, then shows the starting view. A view can be shown by
 * type or directly by reference. Passing remember as true pushes the view being left onto the
 * history.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIManagerNew : MonoBehaviour
{
    [SerializeField]
    private View startingView;

    [SerializeField]
    private View[] views;

    public View currentView { get; private set; }

    private readonly Stack<View> history = new Stack<View>();

    void Awake()
    {
        // Every view is initialized before any of them is shown.
        for (int i = 0; i < views.Length; i++)
        {
            views[i].Initialize();
            views[i].Hide();
        }

        if(startingView != null)
        {
            this.Show(startingView);
        }
    }

    public void Show<T>(bool remember = true) where T : View
    {
        for (int i = 0; i < views.Length; i++)
        {
            // The loop does not stop at the first match. If several views match T, each is shown
            // in turn and the last one becomes current.
            if (views[i] is T)
            {
                if (currentView != null)
                {
                    // With remember false the history is left untouched, so ShowLast skips the
                    // view being left.
                    if (remember) history.Push(currentView);
                    currentView.Hide();
                }
                views[i].Show();
                currentView = views[i];
            }
        }
    }

    public void Show(View view, bool remember = true)
    {
        if(currentView != null)
        {
            if (remember) history.Push(currentView);
            currentView.Hide();
        }
        view.Show();
        currentView = view;
    }

    public void ShowLast()
    {
        if (history.Count > 0)
        {
            // Passes false so that going back does not push the view being left, which would let
            // two views bounce back and forth.
            Show(history.Pop(), false);
        }
    }

    public T GetView<T>() where T : View
    {
        for (int i = 0; i < views.Length; i++)
        {
            // Returns the first view of type T or of a type derived from it; null when there is
            // none.
            T t = views[i] as T;
            if (t != null)
            {
                return t;
            }
        }
        return null;
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
