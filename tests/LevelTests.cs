/*
 * Checks the generated levels. A first visit builds level 9 with AICreator and writes "Level9" to
 * the data folder, and a later visit lays the same pieces from that file with XmlLoading. Other
 * tests play level 1 through its start count, moves, death, restart, checkpoint, pause and finish,
 * and check what a finish pays. The saved "AulString" value decides which levels open and rises
 * from 1 to 2 when level 1 is finished.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LevelTests : Play
    {
        static List<string> Layout()
        {
            // Each piece becomes its name, position and scale as text, sorted so that two layouts
            // compare regardless of child order.
            return Pieces().Select(p => p.name + p.transform.position + p.transform.localScale).OrderBy(s => s).ToList();
        }

        [Theory]
        [InlineData("")]
        [InlineData("de-DE")]
        public void SecondVisitLaysOutTheSavedLevel(string culture)
        {
            // An empty name gives the invariant culture, and "de-DE" writes decimal commas, so the
            // saved file must read back under both.
            CultureInfo.CurrentCulture = new CultureInfo(culture);
            StartWith(("AulString", 9));
            EnterLevel(9);
            Assert.True(File.Exists(DataFile("Level9")));
            List<string> first = Layout();
            Assert.Contains(first, piece => piece.StartsWith("Trap"));

            Get<LevelsMenuController>("LevelsMenuController").MainMenu();
            Frames(1);
            Assert.Equal("MainMenu", Scene);
            EnterLevel(9);
            // On the second visit the generator stays off and the file loader runs instead.
            Assert.False(Get<AICreator>("AICreator").enabled);
            Assert.True(Get<XmlLoading>("XmlLoading").enabled);
            Assert.Equal(first, Layout());
        }

        [Fact]
        public void ReplayPassesOverAGroundTheFileLacks()
        {
            StartWith(("AulString", 9));
            EnterLevel(9);
            XDocument file = XDocument.Load(DataFile("Level9"));
            // Ground5 gets an unknown value and Ground8 is dropped, so two of the ten grounds
            // cannot be laid.
            file.Root.Element("Ground5").Value = "notfound";
            file.Root.Element("Ground8").Remove();
            file.Save(DataFile("Level9"));
            Get<LevelsMenuController>("LevelsMenuController").MainMenu();
            Frames(1);
            EnterLevel(9);
            // GroundID ends at 0, and the other eight grounds are still built.
            Assert.Equal(0, Get<XmlLoading>("XmlLoading").GroundID);
            Assert.Equal(8, Pieces().Count(p => p.name == "Ground(Clone)"));
        }

        [Fact]
        public void BasicLevelRunsFromFirstGroundToFinishAfterLastCircle()
        {
            StartWith(("AulString", 9));
            EnterLevel(9);
            List<GameObject> grounds = Pieces().Where(p => p.tag == "GroundPlane" && p.name == "Ground(Clone)").OrderBy(p => p.transform.position.x).ToList();
            // Level 9 has ten grounds, and the first one sits at the origin.
            Assert.Equal(10, grounds.Count);
            Assert.Equal(new Vector3(0, 0, 0), grounds[0].transform.position);
            for (int i = 1; i < grounds.Count; i++)
            {
                float gapStart = grounds[i - 1].transform.position.x + grounds[i - 1].transform.localScale.x / 2;
                float gapEnd = grounds[i].transform.position.x - grounds[i].transform.localScale.x / 2;
                // Each gap holds a Death piece at its midpoint. For example, a ground at 0 that is
                // 20 wide ends at 10, and the next at 40 that is 30 wide starts at 25, so Death
                // sits at 17.5.
                Assert.Contains(Pieces(), p => p.tag == "Death" && p.transform.position.x == (gapStart + gapEnd) / 2);
                float right = gapEnd + grounds[i].transform.localScale.x;
                bool trapped = Pieces().Any(p => p.name.StartsWith("Trap") && p.transform.position.x > gapEnd && p.transform.position.x < right);
                // A ground at least 30 wide must carry a trap within its span (25 to 55 in the
                // example), and a narrower one must carry none.
                Assert.Equal(grounds[i].transform.localScale.x >= 30, trapped);
            }
            GameObject checkpoint = Assert.Single(Pieces(), p => p.tag == "Checkpoint");
            // The single checkpoint stands at the second ground's X.
            Assert.Equal(grounds[1].transform.position.x, checkpoint.transform.position.x);
            GameObject finish = Assert.Single(Pieces(), p => p.tag == "Finish");
            Transform last = grounds[9].transform;
            // The finish's right edge lines up with the last ground's right edge.
            Assert.Equal(last.position.x + last.localScale.x / 2, finish.transform.position.x + finish.transform.localScale.x / 2);
        }

        [Fact]
        public void PlayerMovesAfterTheCountAndFinishRaisesProgressAndPays()
        {
            Start();
            Get<LoadLevels>("LevelButton1").LoadLevel();
            Frames(2);
            Assert.True(Get<Rigidbody>("Player").isKinematic);
            Assert.True(Obj("StartCounting").activeSelf);
            // 150 frames outlast the start count, after which the player is no longer kinematic
            // and the pause button shows.
            Frames(150);
            Assert.False(Get<Rigidbody>("Player").isKinematic);
            Assert.True(Obj("ButtonPause").activeSelf);

            Engine.Press("a");
            Frames(10);
            Engine.Release("a");
            Frames(1);
            float x = Obj("Player").transform.position.x;
            // Holding a for ten frames moves the player left past -1. After release, X must not
            // change at all over five frames.
            Assert.True(x < -1f);
            Frames(5);
            Assert.Equal(x, Obj("Player").transform.position.x);
            Engine.Press("d");
            Frames(2);
            Assert.True(Obj("Player").transform.position.x > x);

            Touch("GroundPlane");
            // Touching ground bounces the player upward at 10 and plays its sound.
            Assert.Equal(10f, Get<Rigidbody>("Player").velocity.y);
            Assert.True(Get<AudioSource>("Player").isPlaying);
            Touch("Finish(Clone)");
            Frames(1);
            Assert.Equal("MainMenu", Scene);
            // Finishing level 1 as the furthest level raises AulString to 2 and pays 50 coins and
            // 50 experience.
            Assert.Equal(2, PlayerPrefs.GetInt("AulString"));
            Assert.Equal(50, Get<CoinController>("CoinController").Coin);
            Assert.Equal(50f, Get<Experience>("Experience").ExperiencePoints);
        }

        [Fact]
        public void DeathRestartCheckpointAndPauseMoveThePlayer()
        {
            Start();
            EnterLevel(1);
            LevelsMenuController menu = Get<LevelsMenuController>("LevelsMenuController");
            Obj("Player").transform.position = new Vector3(20, 3, 0);
            Touch("Death(Clone)");
            Assert.True(Obj("DeathPanel").activeSelf);
            // Death shows its panel and switches off the player's collider.
            Assert.False(Get<SphereCollider>("Player").enabled);
            menu.Restart();
            Frames(20);
            Assert.Equal(new Vector3(0, 5, 0), Obj("Player").transform.position);
            Assert.False(Obj("DeathPanel").activeSelf);
            Assert.True(Get<SphereCollider>("Player").enabled);

            menu.Checkpoint();
            Frames(1);
            // Before any checkpoint is touched, Checkpoint leaves the player at the start and its
            // button stays disabled.
            Assert.Equal(new Vector3(0, 5, 0), Obj("Player").transform.position);
            Assert.False(Get<UnityEngine.UI.Button>("CheckpointButton").interactable);
            Touch("Checkpoint(Clone)");
            Frames(1);
            Assert.True(Get<UnityEngine.UI.Button>("CheckpointButton").interactable);
            menu.Checkpoint();
            Frames(30);
            // Once the checkpoint has been touched, Checkpoint moves the player onto it within 30
            // frames.
            Assert.Equal(Obj("Checkpoint(Clone)").transform.position, Obj("Player").transform.position);

            Vector3 before = Obj("Player").transform.position;
            // CentreOfCircle is placed 4 above the player, and pausing moves the player off its
            // spot.
            Obj("CentreOfCircle").transform.position = before + new Vector3(0, 4, 0);
            menu.OpenMenu();
            Frames(10);
            Assert.True(Obj("PausePanel").activeSelf);
            Assert.True(Get<Rigidbody>("Player").isKinematic);
            Assert.NotEqual(before, Obj("Player").transform.position);
            menu.Resume();
            Frames(60);
            // Resume returns the player to the spot it held before pausing and restores physics.
            Assert.Equal(before, Obj("Player").transform.position);
            Assert.False(Get<Rigidbody>("Player").isKinematic);
        }

        [Fact]
        public void OlderLevelFinishGoesBackWithoutProgress()
        {
            StartWith(("AulString", 3));
            EnterLevel(1);
            Touch("Finish(Clone)");
            Frames(1);
            Assert.Equal("MainMenu", Scene);
            // With AulString at 3, finishing level 1 leaves progress at 3 and pays no coins.
            Assert.Equal(3, PlayerPrefs.GetInt("AulString"));
            Assert.Equal(0, Get<CoinController>("CoinController").Coin);
        }

        [Fact]
        public void FinishKeyOnFurthestLevelPaysOnce()
        {
            Start();
            EnterLevel(1);
            // The f key finishes the level in the same way as touching the finish, and pays once.
            Engine.Press("f");
            Frames(1);
            Assert.Equal("MainMenu", Scene);
            Assert.Equal(2, PlayerPrefs.GetInt("AulString"));
            Assert.Equal(50, Get<CoinController>("CoinController").Coin);
            Assert.Equal(50f, Get<Experience>("Experience").ExperiencePoints);
        }
    }
}
