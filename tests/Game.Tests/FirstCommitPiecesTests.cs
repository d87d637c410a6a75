/*
 * Tests two small pieces on a freshly booted game: the scene background, which is shown and hidden
 * through its UI signal, and the box progress element together with the reader for the build
 * package data file. Each test calls the public entry points and then checks the UI state or the
 * parsed value that comes back.
 */
using System.IO;
using com.bribevex;
using com.bribevex.Common;
using com.bribevex.Context.Game.FuBen;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class FirstCommitPiecesTests : GameTest
    {
        [Fact]
        public void SceneBackgroundShowsBothHalvesThroughItsSignal()
        {
            // One sprite id sets both halves. The right half is expected to get the other box
            // sprite, so the id picks a pair.
            UISignalManager.Instance.ShowOrHideSceneBackgroundSignal.Dispatch(true, SpriteId.Image_DaBaoXiang_Guan);
            var background = Host.Boot.UIRoot.transform.Find("SceneBackground");
            Assert.True(background.gameObject.activeSelf);
            Assert.Equal("Image_DaBaoXiang_Guan", background.Find("BackgroundLeft").GetComponent<Image>().sprite.name);
            Assert.Equal("Image_DaBaoXiang_Kai", background.Find("BackgroundRight").GetComponent<Image>().sprite.name);
            // Dispatching false hides the whole background, whatever sprite id is passed with it.
            UISignalManager.Instance.ShowOrHideSceneBackgroundSignal.Dispatch(false, SpriteId.Image_DaBaoXiang_Guan);
            Assert.False(background.gameObject.activeSelf);
        }

        [Fact]
        public void BoxProgressRefreshesAndBuildPackageDataIsReadOnlyWhenThere()
        {
            // The prefab is instantiated outside any panel, so injection is triggered by hand
            // before Refresh can use the fields.
            var go = Object.Instantiate(Resources.Load<GameObject>("Prefabs/UIs/BoxProgress"));
            var box = AutoInjectUI.TouchAutoInjectUI<UIBoxProgressElement>(go);
            var clicked = false;
            box.Refresh(SpriteId.Image_DaBaoXiang_Kai, true, "3/5", () => clicked = true);
            Assert.Equal("3/5", box.Count.text);
            Assert.Equal("Image_DaBaoXiang_Kai", box.Box.sprite.name);
            Assert.True(box.ZhaoMuJiFenEffect.activeSelf);
            // Calls the click delegate directly with a null event argument, which skips input
            // handling.
            box.Click.OnClickDelegate(box.Click.gameObject, null);
            Assert.True(clicked);

            // When there is no file at the data path, the reader returns null instead of throwing.
            Assert.Null(BuildPackageData.GetBuildPackageData());
            Directory.CreateDirectory(Path.GetDirectoryName(PathUtils.BuildPackageDataFilePath));
            // Minimal JSON with only two fields. The PackageType of 2 is the value read back
            // below.
            File.WriteAllText(PathUtils.BuildPackageDataFilePath, "{\"Version\":\"1.0.0\",\"PackageType\":2}");
            try
            {
                Assert.Equal(2, BuildPackageData.GetBuildPackageData().PackageType);
            }
            finally
            {
                // Removes the BuildTools folder recursively in finally, so the file is gone even
                // when the assertion fails.
                Directory.Delete(Path.Combine(PathUtils.RootPath, "BuildTools"), true);
            }
        }
    }
}
