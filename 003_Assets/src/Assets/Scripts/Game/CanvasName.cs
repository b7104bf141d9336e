/*
 * Names the UI canvases, as passed for example to GameManager.CanvasManager.HideCanvas.
 */
namespace Game
{
    public enum CanvasName
    {
        AccountCreate,
        CharacterDesigner,
        CharacterSelect,
        Loading,
        Login,
        MainMenu,
        ServerSelect,
        TermsAndConditions,
        TouchControl,
        Window
    }
}
