/*
 * Drives the challenge mode through the engine stub and checks its rules: how a chosen challenge
 * number reaches the Challenge scene, which level builder and timer each number picks, the layout
 * of a jump level, how health points, checkpoints and the timer change during play, and what
 * finishing pays. Each test starts the game through the Play base, moves it on by frames or direct
 * calls, then reads scene objects, component fields and PlayerPrefs. A scene change asked for
 * during play is seen one frame after the request.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ChallengeTests : Play
    {
        [Fact]
        public void ChallengeButtonStoresNumberAndSceneTakesMenuValues()
        {
            Start();
            Get<ChallengePanelNumberString>("ChallengePanelNumberString").LoadChallenge(9);
            Assert.Equal(9, PlayerPrefs.GetInt("WhataLevelisLoad"));
            Frames(1);
            Assert.Equal("Challenge", Scene);
            LevelController levels = Get<LevelController>("LevelController");
            Assert.Equal(9, levels.NumberOfChallenge);
            Assert.Equal(150, levels.Reward);
            Assert.Equal(60f, levels.Experience);
            Assert.Equal(1, levels.PrizeLevel);
            Assert.Equal(3, levels.Checkpoint);
            Assert.Equal(6, levels.AiCreator.LastCircle);
            Frames(1);
            // The -1 default tells a stored 0 from a missing key, so this needs the key set back
            // to 0 rather than deleted.
            Assert.Equal(0, PlayerPrefs.GetInt("WhataLevelisLoad", -1));
            // A null here shows the menu's panel went away with the MainMenu scene.
            Assert.Null(GameObject.Find("ChallengePanelNumberString"));
        }

        /// <summary>
        /// A true jump flag expects AiCreatorUp on and AiCreator off; a positive time expects the
        /// timer and its image and hides the HP panel and pause button, so row 13 is a timed jump
        /// level of 120 s.
        /// </summary>
        [Theory]
        [InlineData(4, false, 0f)]
        [InlineData(8, true, 0f)]
        [InlineData(9, false, 120f)]
        [InlineData(10, false, 75f)]
        [InlineData(11, false, 90f)]
        [InlineData(12, false, 105f)]
        [InlineData(13, true, 120f)]
        [InlineData(17, false, 0f)]
        [InlineData(18, true, 0f)]
        public void ChallengeNumberPicksBuilderAndTimer(int number, bool jump, float seconds)
        {
            Start();
            EnterChallenge(number);
            Frames(1);
            LevelController levels = Get<LevelController>("LevelController");
            Assert.Equal(!jump, levels.AiCreator.enabled);
            Assert.Equal(jump, levels.AiCreatorUp.enabled);
            Assert.Equal(seconds > 0, levels.timer.enabled);
            Assert.Equal(seconds > 0, Obj("TimerImage").activeSelf);
            Assert.Equal(seconds == 0, Obj("HPpanel").activeSelf);
            Assert.Equal(seconds == 0, Obj("ButtonPause").activeSelf);
            if (seconds > 0)
            {
                // Precision 1 compares to one decimal place.
                Assert.Equal(seconds, levels.timer.timer, 1);
            }
        }

        [Fact]
        public void JumpLevelClimbsToFinishOnTheSideItEnded()
        {
            Start(3);
            EnterChallenge(5);
            Frames(40);
            List<GameObject> pieces = Pieces();
            Assert.Equal(new Vector3(0, 0, 0), pieces[0].transform.position);
            Assert.Equal(2, pieces.Count(p => p.tag == "Death" && p.transform.localScale.y == 185.5f));
            Assert.Single(pieces, p => p.tag == "UltraJump");
            List<GameObject> landings = pieces.Where(p => p.name == "UltraJumpLanding(Clone)").ToList();
            Assert.Equal(11, landings.Count);
            Assert.All(landings, l => Assert.Contains(l.transform.position.x, new[] { -3f, -1.2f, 3f }));
            // Landings must rise by 15.5 each, from 15.5 for the first to 170.5 for the eleventh,
            // in the order Pieces returns them.
            Assert.Equal(Enumerable.Range(1, 11).Select(i => 15.5f * i), landings.Select(l => l.transform.position.y));
            GameObject checkpoint = Assert.Single(pieces, p => p.tag == "Checkpoint");
            Assert.False(checkpoint.GetComponent<ForCheckpoint>().enabled);
            GameObject finish = Assert.Single(pieces, p => p.tag == "Finish");
            float x = finish.transform.position.x;
            Assert.Equal(56.5f, System.Math.Abs(x));
            string side = Get<AICreatorUp>("AICreatorUp").SideName;
            // A level that ends in the centre accepts the finish on either side; otherwise the
            // sign must match the side, so left means x = -56.5.
            if (side != "centre")
            {
                Assert.Equal(side == "left", x < 0);
            }
        }

        [Fact]
        public void HealthPointsCheckpointsAndTimerFollowThePlay()
        {
            Start();
            EnterChallenge(9);
            Frames(160);
            MenuController menu = Get<MenuController>("MenuController");
            Timer timer = Get<Timer>("Timer");
            Assert.Equal(3, menu.HealthPoint);
            Assert.Equal(3, menu.CheckpoInt);
            Assert.True(timer.timer < 120f && timer.timer > 119f);

            Touch("Death(Clone)");
            Assert.True(Obj("DeathPanel").activeSelf);
            menu.Restart();
            Assert.Equal(2, menu.HealthPoint);
            Assert.Equal(120f, timer.timer);
            Frames(20);

            // Before the checkpoint is touched, Checkpoint leaves the count at 3; after the touch
            // it spends one and adds 15 s to the timer.
            menu.Checkpoint();
            Assert.Equal(3, menu.CheckpoInt);
            Touch("CheckpointPlaceWithoutSaving(Clone)");
            float left = timer.timer;
            menu.Checkpoint();
            Assert.Equal(2, menu.CheckpoInt);
            Assert.Equal(left + 15f, timer.timer);
            Frames(30);
            Assert.Equal(Obj("CheckpointPlaceWithoutSaving(Clone)").transform.position, Obj("Player").transform.position);

            // Two more restarts use up the last health points; a restart at 0 keeps 0 and offers
            // the reward video, which gives 4.
            menu.Restart();
            menu.Restart();
            Frames(1);
            Assert.Equal(0, menu.HealthPoint);
            menu.Restart();
            Assert.Equal(0, menu.HealthPoint);
            Assert.True(Obj("RestartRewardVideo").activeSelf);
            menu.RewardVideoHealthPoints();
            Assert.Equal(4, menu.HealthPoint);
            menu.Checkpoint();
            menu.Checkpoint();
            Frames(1);
            Assert.True(Obj("CheckpointRewardVideo").activeSelf);
            menu.RewardVideoCheckpoint();
            Assert.Equal(4, menu.CheckpoInt);
        }

        [Fact]
        public void TimerStopsInPauseAndOpensDeathPanelAtZero()
        {
            Start();
            EnterChallenge(10);
            Frames(160);
            MenuController menu = Get<MenuController>("MenuController");
            Timer timer = Get<Timer>("Timer");
            menu.OpenMenu();
            float paused = timer.timer;
            Frames(50);
            Assert.Equal(paused, timer.timer);
            menu.Resume();
            timer.timer = 0.1f;
            // With 0.1 s left, 10 frames of the stub's fixed 0.02 s are 0.2 s, enough to pass
            // zero.
            Frames(10);
            Assert.True(Obj("DeathPanel").activeSelf);
        }

        [Fact]
        public void FinishPaysChallengeRewardAndRKeyReloads()
        {
            Start();
            EnterChallenge(1);
            Frames(5);
            // Press queues the key for the next frame, so one frame lets GetKeyDown see it.
            Engine.Press("r");
            Frames(1);
            Assert.Equal("Challenge", Scene);
            // FinishHuck returns to the menu without paying, so coins stay 0; touching the finish
            // below pays 150 coins, 60 experience and sets LevelUp to 1.
            Get<PlayerControl>("Player").FinishHuck();
            Frames(1);
            Assert.Equal("MainMenu", Scene);
            Assert.Equal(0, Get<CoinController>("CoinController").Coin);

            EnterChallenge(1);
            Frames(20);
            Touch("Finish(Clone)");
            Frames(1);
            Assert.Equal("MainMenu", Scene);
            Assert.Equal(60f, Get<Experience>("Experience").ExperiencePoints);
            Assert.Equal(1f, PlayerPrefs.GetFloat("LevelUp"));
            Assert.Equal(150, PlayerPrefs.GetInt("Coin"));
        }
    }
}
