using Game;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class CanvasManagerTests
    {
        [Fact]
        public void ShowsHidesAndFindsCanvasesByName()
        {
            // This clears objects and prefabs left by earlier tests.
            Host.Reset();
            Host.RegisterPrefab("AccountCreateCanvas", () => new GameObject("AccountCreateCanvas"));
            var login = new GameObject("LoginCanvas");
            var manager = new CanvasManager();

            manager.HideCanvas(CanvasName.Login);
            Assert.False(login.activeSelf);
            Assert.False(manager.IsCanvasVisible(CanvasName.Login));
            manager.ShowCanvas(CanvasName.Login);
            Assert.True(manager.IsCanvasVisible(CanvasName.Login));

            // A canvas destroyed with its scene is found again in the next one.
            Object.Destroy(login);
            // Destroy takes effect only at the end of a frame.
            Host.RunFrame();
            var reloaded = new GameObject("LoginCanvas");
            Assert.Same(reloaded, manager.GetCanvas(CanvasName.Login));

            // Some canvases come from Resources when the scene has none.
            Assert.Equal("AccountCreateCanvas(Clone)", manager.GetCanvas(CanvasName.AccountCreate).name);
            // MainMenu has neither a scene object nor a registered prefab.
            Assert.Null(manager.GetCanvas(CanvasName.MainMenu));
        }
    }
}
