/*
 * Checks the rich text label, sprite, tiled sprite, texture sprite and web sprite actions and
 * events. Listeners are registered before the actions run, so each change moves its FSM to Heard
 * and fills the bound output variables. The web sprite tests load from a file URI or from failing
 * sources. They then pump EngineLoop frames through FramesUntil until the listener hears
 * completion or error, because loading finishes over later frames.
 */
using System;
using System.IO;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

namespace Scripts.Tests
{
	public class RichTextAndSpriteTests : Scene
	{
		[Fact]
		public void RichTextIsWrittenMeasuredScrolledAndReportsItsChangesAndLinks()
		{
			var go = new GameObject("Credits");
			var label = go.AddComponent<dfRichTextLabel>();
			// In a 40 by 32 view, content of 80 by 80 can scroll 80 - 40 = 40 across and 80 - 32 =
			// 48 down. Those are the position values expected below.
			label.Size = new Vector2(40f, 32f);
			var textChanged = Action<DFGUIRichTextLabelTextChangedEvent>();
			var text = new FsmString();
			textChanged._value = text;
			var textFsm = Listen(go, textChanged);
			var scrolled = Action<DFGUIRichTextLabelScrollPositionChangedEvent>();
			var scroll = new FsmVector2();
			scrolled._value = scroll;
			var scrollFsm = Listen(go, scrolled);
			var linked = Action<DFGUIRichTextLabelLinkClickedEvent>();
			var sender = new FsmObject();
			linked._sender = sender;
			var linkFsm = Listen(go, linked);
			var setText = Action<DFGUIRichTextLabelSetText>();
			// The markup has four lines and one anchor; that anchor is link 0, which OnLinkClicked
			// reports later. The expected content height of 80 equals four lines at the line
			// height of 20.
			setText.storeText = "<b>Made by</b>\nthe <a href=\"http://www.studio.example/\">studio</a>\nin 2014\nthanks";
			var lineHeight = Action<DFGUIRichTextLabelSetLineHeight>();
			lineHeight.storeLineHeight = 20;
			var size = Action<DFGUIRichTextLabelGetContentSize>();
			var position = Action<DFGUIRichTextLabelGetScrollPosition>();

			// Text and line height are set in the first state, so the size is measured and
			// scrolled only after both setters have run.
			RunStates(go, new FsmStateAction[] { setText, lineHeight },
				new FsmStateAction[] { size, Action<DFGUIRichTextLabelCallScrollToBottom>(), Action<DFGUIRichTextLabelCallScrollToRight>(), position });
			Assert.Equal(new Vector2(80f, 80f), size.storeContentSize.Value);
			Assert.Equal(new Vector2(40f, 48f), position.storeScrollPosition.Value);
			Assert.Equal("Heard", textFsm.Fsm.ActiveStateName);
			Assert.Equal(setText.storeText.Value, text.Value);
			Assert.Equal("Heard", scrollFsm.Fsm.ActiveStateName);
			// Only the first scroll, to the bottom, is recorded. Once the event moves the FSM to
			// Heard, its listening action is no longer in the active state.
			Assert.Equal(new Vector2(0f, 48f), scroll.Value);

			Run(go, Action<DFGUIRichTextLabelCallScrollToTop>(), Action<DFGUIRichTextLabelCallScrollToLeft>());
			Assert.Equal(Vector2.zero, label.ScrollPosition);

			// Clicking link 0 must report the label as sender and the anchor tag with its HRef.
			label.OnLinkClicked(0);
			Assert.Equal("Heard", linkFsm.Fsm.ActiveStateName);
			Assert.Same(label, sender.Value);
			Assert.Equal("http://www.studio.example/", ((dfMarkupTagAnchor)linked._tag).HRef);
		}

		[Fact]
		public void SpriteTiledSpriteAndTextureSpriteAreWrittenReadAndReportChanges()
		{
			var go = new GameObject("Sprites");
			var sprite = go.AddComponent<dfSprite>();
			var tiled = go.AddComponent<dfTiledSprite>();
			var textured = go.AddComponent<dfTextureSprite>();
			var nameChanged = Action<DFGUISpriteSpriteNameChangedEvent>();
			var spriteName = new FsmString();
			nameChanged._value = spriteName;
			var nameFsm = Listen(go, nameChanged);
			var textureChanged = Action<DFGUITextureSpriteTextureChangedEvent>();
			var newTexture = new FsmTexture();
			textureChanged._value = newTexture;
			var textureFsm = Listen(go, textureChanged);
			var setName = Action<DFGUISpriteSetSpriteName>();
			setName.storeSpriteName = "coin";
			var setFill = Action<DFGUISpriteSetFillAmount>();
			setFill.storeFillAmount = 0.5f;
			var setScale = Action<DFGUITiledSpriteSetTileScale>();
			// The GameObject holds three sprite components, so targetComponent names the tiled
			// sprite explicitly.
			setScale.targetComponent = tiled;
			setScale.storeTileScale = new Vector2(2f, 2f);
			var texture = new Texture2D(4, 4);
			var setTexture = Action<DFGUITextureSpriteSetTexture>();
			setTexture.storeTexture = texture;
			var getInvert = Action<DFGUISpriteGetInvertFill>();
			// Set directly so that the getter has true to read back.
			sprite.InvertFill = true;

			Run(go, setName, setFill, setScale, setTexture, getInvert);

			Assert.Equal("coin", sprite.SpriteName);
			Assert.Equal(0.5f, sprite.FillAmount);
			Assert.Equal(new Vector2(2f, 2f), tiled.TileScale);
			Assert.Same(texture, textured.Texture);
			Assert.True(getInvert.storeInvertFill.Value);
			Assert.Equal("Heard", nameFsm.Fsm.ActiveStateName);
			Assert.Equal("coin", spriteName.Value);
			Assert.Equal("Heard", textureFsm.Fsm.ActiveStateName);
			Assert.Same(texture, newTexture.Value);
		}

		/// <summary>
		/// These bytes are written to a temp file as the image to load. The test expects them
		/// loaded unchanged with width 3.
		/// </summary>
		private static readonly byte[] Png =
		{
			137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 3, 0, 0, 0, 2, 8, 6, 0, 0, 0
		};

		/// <summary>
		/// Advances the engine up to 500 frames, sleeping 5 ms after each, and stops as soon as
		/// done returns true. It returns silently on timeout, so callers assert afterwards.
		/// </summary>
		private static void FramesUntil(Func<bool> done)
		{
			for (int i = 0; i < 500 && !done(); i++)
			{
				EngineLoop.Frame();
				System.Threading.Thread.Sleep(5);
			}
		}

		/// <summary>
		/// Adds a web sprite and sets its URL, loading image and error image through their actions
		/// in one state. The two images are named so tests can tell which texture is on show.
		/// </summary>
		private static dfWebSprite WebSprite(GameObject go, string url)
		{
			var sprite = go.AddComponent<dfWebSprite>();
			var setUrl = Action<DFGUIWebSpriteSetURL>();
			setUrl.storeURL = url;
			var loading = Action<DFGUIWebSpriteSetLoadingImage>();
			loading.storeLoadingImage = new Texture2D(1, 1) { name = "loading" };
			var error = Action<DFGUIWebSpriteSetErrorImage>();
			error.storeErrorImage = new Texture2D(1, 1) { name = "error" };
			Run(go, setUrl, loading, error);
			return sprite;
		}

		[Fact]
		public void AWebSpriteLoadsItsImageShowingLoadingMeanwhile()
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
			File.WriteAllBytes(path, Png);
			var go = new GameObject("Avatar");
			// The temp path is turned into a file URI.
			var sprite = WebSprite(go, new Uri(path).AbsoluteUri);
			var complete = Action<DFGUIWebSpriteDownloadCompleteEvent>();
			var loaded = new FsmTexture();
			complete._value = loaded;
			var fsm = Listen(go, complete);

			// Straight after the load starts, the loading image is shown, before any frame has
			// finished the load.
			Run(go, Action<DFGUIWebSpriteCallLoadImage>());
			Assert.Equal("loading", sprite.Texture.name);
			FramesUntil(() => fsm.Fsm.ActiveStateName == "Heard");
			// The file is deleted only after the wait, since the load reads it during those
			// frames.
			File.Delete(path);

			var image = Assert.IsType<Texture2D>(sprite.Texture);
			Assert.Equal(Png, image.data);
			Assert.Equal(3, image.width);
			Assert.Same(image, loaded.Value);
		}

		[Fact]
		public void AnImageThatCannotBeLoadedShowsTheErrorImageAndReportsWhy()
		{
			string notAnImage = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
			File.WriteAllText(notAnImage, "hello");
			// Three failing sources: a missing local path, an unreachable http address, and a file
			// that holds text instead of image data. Each must show the error image and give a
			// non-empty reason.
			foreach (string url in new[] { "/no/such/file.png", "http://www.studio.example/a.png", notAnImage })
			{
				var go = new GameObject(url);
				var sprite = WebSprite(go, url);
				var error = Action<DFGUIWebSpriteDownloadErrorEvent>();
				var why = new FsmString();
				error._value = why;
				var fsm = Listen(go, error);

				// LoadImage is called on the sprite directly here, not through the call action.
				sprite.LoadImage();
				FramesUntil(() => fsm.Fsm.ActiveStateName == "Heard");

				Assert.Equal("error", sprite.Texture.name);
				// The url is passed as the assertion message, so a failure names its case.
				Assert.False(string.IsNullOrEmpty(why.Value), url);
			}
			File.Delete(notAnImage);
		}
	}
}
