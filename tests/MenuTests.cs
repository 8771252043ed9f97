/*
 * Checks the main menu: level buttons locked by the saved "AulString" value, the five level pages
 * and how they wrap, the sound option kept in PlayerPrefs, and the randomly chosen background and
 * tune. LoadLevel on an unlocked button hands the level number and its last circle to
 * ChallengePanelNumberString and opens the level. On a locked button it does nothing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MenuTests : Play
    {
        [Fact]
        public void UnlockedLevelOpensWithItsCirclesAndLockedOneDoesNothing()
        {
            Start();
            // A fresh save starts at AulString 1, so only level 1 is unlocked. Its lock is hidden
            // and its number shown, while level 2 shows a lock.
            Assert.Equal(1, PlayerPrefs.GetInt("AulString"));
            Assert.False(Obj("LevelButton1").transform.Find("Lock").gameObject.activeSelf);
            Assert.True(Obj("LevelButton1").transform.Find("Text").gameObject.activeSelf);
            Assert.True(Obj("LevelButton2").transform.Find("Lock").gameObject.activeSelf);

            ChallengePanelNumberString numbers = Get<ChallengePanelNumberString>("ChallengePanelNumberString");
            Get<LoadLevels>("LevelButton2").LoadLevel();
            Frames(1);
            Assert.Equal("MainMenu", Scene);
            // A locked button keeps the menu open and leaves LevelsNumber at 0.
            Assert.Equal(0, numbers.LevelsNumber);

            Get<LoadLevels>("LevelButton1").LoadLevel();
            Frames(1);
            Assert.Equal("Level1", Scene);
            Assert.Equal(2, numbers.LastCircle);
            Assert.Equal(1, numbers.LevelsNumber);
        }

        [Theory]
        [InlineData(9, 10)]
        [InlineData(19, 10)]
        [InlineData(25, 15)]
        [InlineData(30, 20)]
        [InlineData(50, 30)]
        public void LevelHandsOnLastCircleOfItsRange(int level, int lastCircle)
        {
            // AulString 50 opens every level tried here, and EnterLevel first turns (level - 1) /
            // 10 pages, which is four for level 50.
            StartWith(("AulString", 50));
            EnterLevel(level);
            Assert.Equal("Level" + level, Scene);
            // Levels 9 and 19 give last circle 10, 25 gives 15, 30 gives 20, and 50 gives 30.
            Assert.Equal(lastCircle, Get<AICreator>("AICreator").LastCircle);
        }

        [Fact]
        public void PagesTurnAndWrapAndLeftOnFirstPlaysTheSlide()
        {
            Start();
            MainMenuLevelsController pages = Get<MainMenuLevelsController>("MainMenuLevelsController");
            // The panel text reads the current page over the page count.
            Assert.Equal("1/5", pages.PanelNumber.text);
            pages.Right();
            Frames(1);
            Assert.Equal("2/5", pages.PanelNumber.text);
            Assert.False(Obj("LevelsPanel1").activeSelf);
            Assert.True(Obj("LevelsPanel2").activeSelf);
            pages.Left();
            Frames(1);
            Assert.Equal("1/5", pages.PanelNumber.text);
            for (int i = 0; i < 5; i++)
            {
                pages.Right();
                Frames(1);
            }
            // Five Right steps from page 1 pass page 5 and wrap back to 1.
            Assert.Equal("1/5", pages.PanelNumber.text);
            Assert.True(Obj("LevelsPanel1").activeSelf);

            pages.Left();
            // Left on page 1 does not wrap. It plays the slide states at once, with no frame
            // needed.
            Assert.Equal("PlayPanelRight", Get<Animator>("ChoosePanel").state);
            Assert.Equal("LevelsRight", Get<Animator>("LevelPanel").state);
        }

        [Fact]
        public void SoundOptionIsSavedAndRestored()
        {
            Start();
            OptionsSettings options = Get<OptionsSettings>("OptionsPanel");
            Assert.True(options.TurnOnButton.activeSelf);
            options.TurnOff();
            // Turning sound off mutes the listener and swaps the green lights for blue.
            Assert.Equal(0f, AudioListener.volume);
            Assert.True(options.BlueLights.activeSelf);
            Assert.False(options.GreenLights.activeSelf);

            Start();
            options = Get<OptionsSettings>("OptionsPanel");
            // The restart reads the saved option back: sound is still muted and the off button is
            // shown.
            Assert.Equal(0f, AudioListener.volume);
            Assert.True(options.TurnOFFButton.activeSelf);
            Assert.False(options.TurnOnButton.activeSelf);
            options.GreenLights.SetActive(true);
            options.OpenOptionsPanel();
            // Opening the panel resets lights that were forced on.
            Assert.False(options.GreenLights.activeSelf);
            options.TurnOn();
            Assert.Equal(1f, AudioListener.volume);
            // The default of 1 proves the key is really stored as 0 once sound is back on.
            Assert.Equal(0, PlayerPrefs.GetInt("TurnOffAudioFx", 1));

            options.RateUs();
            // Rate us writes a line naming the app's store page to the log.
            Assert.Contains(Log, line => line.Contains("play.google.com/store/apps/details"));
        }

        [Fact]
        public void MenuShowsOneOfTenBackgroundsAndOneOfSevenTunes()
        {
            Start();
            BackGround background = Get<BackGround>("BackGround");
            Assert.Contains(Get<UnityEngine.UI.Image>("BackgroundPanel").sprite, background.Backgrounds);
            // The background sprite comes from the Backgrounds list, and exactly one tune object
            // is active.
            Assert.Single(Get<MainMenuAudio>("MainMenuAudio").audio, track => track.activeSelf);
        }
    }
}
