/*
 * Drives the extra game pieces through the scenes: the traps a RandomTrap lays on a ground, the
 * camera and its CamStop, the prefab level kept in the "Extras" data file, the ground saved in
 * PlayerPrefs, and the character viewers and sell panel. The trap tests first pick the widest
 * ground of challenge 1. They then call its trap methods directly and find each new trap's moving
 * part by name. Expected positions and angles are worked out as speed times frame time, so the
 * checks assume a fixed frame step.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ExtrasTests : Play
    {
        /// <summary>
        /// Ordering by the negated X scale sorts the widest ground first. The 20 frames let
        /// challenge 1 lay its grounds before the pick, and First throws if none exists yet.
        /// </summary>
        static RandomTrap WideGround()
        {
            Start();
            EnterChallenge(1);
            Frames(20);
            return Engine.SceneObjects.Where(o => o.name == "Ground(Clone)").OrderBy(o => -o.transform.localScale.x).First().GetComponent<RandomTrap>();
        }

        // the trap just laid, not one that the level laid before
        static Transform Plane(string trap)
        {
            // Last throws when no object of that name exists, and Find yields null when the trap
            // has no child named Plane.
            return Engine.SceneObjects.Last(o => o.name == trap).transform.Find("Plane");
        }

        [Fact]
        public void MovingPlaneGoesToItsDestinationAndBack()
        {
            RandomTrap ground = WideGround();
            ground.two_MovingDeathOnePlanes();
            MovingPlatform plane = Plane("Trap2(Clone)").GetComponent<MovingPlatform>();
            Vector3 start = plane.transform.position;
            Vector3 end = plane.MovePosition.position;
            Frames(1);
            // Speed is read only after one frame has run, and it must fall between 2 and 5.
            Assert.InRange(plane.speed, 2f, 5f);
            float travel = end.x - start.x;
            // The frame count for one pass is the travel divided by one frame's step, plus two
            // spare. For example, travel 6 at speed 3 with a 0.02 s step gives 100 + 2 = 102.
            int frames = (int)(travel / (plane.speed * Time.deltaTime)) + 2;
            Frames(frames);
            // After one pass the plane has already turned back, so it lies between the halfway
            // point and the end.
            Assert.True(plane.transform.position.x < end.x);
            Assert.True(plane.transform.position.x > end.x - travel / 2);
            Frames(frames);
            float step = plane.speed * Time.deltaTime;
            // A second pass brings it back to within five frame steps of its start.
            Assert.InRange(plane.transform.position.x, start.x, start.x + 5 * step);

            ground.Fifthteen_FewPlanesMoving();
            Transform fifteen = Plane("Trap15(Clone)");
            float from = fifteen.position.x;
            Frames(1);
            Assert.Equal(3.5f, fifteen.GetComponent<MovingPlatform>().speed);
            // At speed 3.5, a 0.02 s frame moves the plane 0.07.
            Assert.Equal(from + 0.07f, fifteen.position.x, 3);
            Frames(85);
            // 86 frames at 0.07 would make 6.02, so the plane must stop exactly at its end 6 units
            // away instead of overshooting.
            Assert.Equal(from + 6, fifteen.position.x, 3);
            Frames(86);
            // 86 more frames cover the 6 units back, which take about 85.7 frames, and the plane
            // ends on its start.
            Assert.Equal(from, fifteen.position.x, 3);
        }

        [Fact]
        public void SpinningPlanesTurnAndRollingTrapSetsItsSpeed()
        {
            RandomTrap ground = WideGround();
            ground.Fifth_ThreeSpinPlanes();
            ground.Thirteen_RollingJellyTrap();
            Frames(1);
            Transform spin = Plane("Trap5(Clone)");
            float before = spin.eulerAngles.z;
            Frames(5);
            // Five frames add 10 degrees, which is 2 degrees a frame.
            Assert.Equal(before + 10f, spin.eulerAngles.z, 2);
            Assert.Equal(1.5f, Plane("Trap13(Clone)").GetComponent<Animation>()["Roll"].speed);
        }

        [Fact]
        public void CameraFollowsXAlwaysAndYAfterUltraJumpOrWhileMovedBack()
        {
            Start();
            EnterChallenge(5);
            Frames(40);
            Transform camera = Obj("MainCamera").transform;
            Transform player = Obj("Player").transform;
            player.position = new Vector3(3, 2, 0);
            Frames(1);
            // The camera takes the player's X, but its Y of 5 is not the player's 2.
            Assert.Equal(new Vector3(3, 5, -10), camera.position);

            Touch("UltraJump(Clone)");
            // Touching the UltraJump pickup flags the camera and launches the player upward at 20.
            Assert.True(Get<CameraFollow>("Main Camera").Ultrajump);
            Assert.Equal(20f, Get<Rigidbody>("Player").velocity.y);
            player.position = new Vector3(3, 12, 0);
            Frames(2);
            // During an ultra jump the camera follows Y as well.
            Assert.Equal(new Vector3(3, 12, -10), camera.position);
            player.position = new Vector3(3, 3, 0);
            Frames(2);
            // When the player drops to 3, the camera stays at 12: it does not follow downward.
            Assert.Equal(12f, camera.position.y);

            player.position = new Vector3(3, 40, 0);
            Get<MenuController>("MenuController").Restart();
            Frames(2);
            // While Restart moves the player back from 40, the camera follows it upward past 30.
            Assert.True(camera.position.y > 30f);
        }

        [Fact]
        public void CamStopGoesWhenThePlayerLeavesOrAGroundIsNearBelow()
        {
            Start();
            EnterChallenge(1);
            Frames(2);
            Assert.NotNull(GameObject.Find("CamStop"));
            // Here the flag is false, where Touch passes true, and it reports the player leaving
            // CamStop.
            Program.Touch(false, Obj("CamStop"), Obj("Player"));
            Frames(1);
            Assert.Null(GameObject.Find("CamStop"));

            Start();
            EnterChallenge(1);
            Frames(2);
            // In the second case CamStop is placed 5 above the origin, close over a ground, and
            // one frame removes it.
            Obj("CamStop").transform.position = new Vector3(0, 5, 0);
            Frames(1);
            Assert.Null(GameObject.Find("CamStop"));
        }

        [Fact]
        public void PrefabLevelIsMadeOnceThenLoadedBack()
        {
            Start();
            Engine.Open("Extras");
            Frames(60);
            List<GameObject> made = Engine.SceneObjects.Where(o => o.name.StartsWith("Prefab")).ToList();
            // Nine prefabs are laid 20 apart, at X 20, 40, and so on up to 180.
            Assert.Equal(Enumerable.Range(1, 9).Select(i => 20f * i), made.Select(o => o.transform.position.x));
            List<string> names = made.Select(o => o.name.Replace("(Clone)", "")).ToList();
            // Substring(6) skips "Prefab", so each number must lie in 1..5.
            Assert.All(names, n => Assert.InRange(int.Parse(n.Substring(6)), 1, 5));
            // The data file stores the chosen names as root child elements, in the order they were
            // laid.
            Assert.Equal(names, XDocument.Load(DataFile("Extras")).Root.Elements().Select(e => e.Value));

            Start();
            Engine.Open("Extras");
            // One frame is enough this time, because the layout is read from the file rather than
            // made again.
            Frames(1);
            List<GameObject> loaded = Engine.SceneObjects.Where(o => o.name.StartsWith("Prefab")).ToList();
            Assert.Equal(names, loaded.Select(o => o.name.Replace("(Clone)", "")));
            Assert.Equal(made.Select(o => o.transform.position), loaded.Select(o => o.transform.position));
        }

        [Fact]
        public void SavedGroundIsRebuiltAndViewersBrowseTheCharacters()
        {
            Start();
            Engine.Open("Extras");
            Frames(1);
            // Count0 holds the ground's position followed by its scale, each in Vector3 text form.
            Assert.Equal("(4, -2, 0)(16, 1, 1)", PlayerPrefs.GetString("Count0"));
            GameObject built = Obj("Ground(Clone)");
            Assert.Equal(new Vector3(4, -2, 0), built.transform.position);
            Assert.Equal(new Vector3(16, 1, 1), built.transform.localScale);
            // Pressing u builds one more ground from the saved values and hands its position to
            // TestWrite.
            Engine.Press("u");
            Frames(1);
            Assert.Equal(2, Engine.SceneObjects.Count(o => o.name == "Ground(Clone)"));
            Assert.Equal(new Vector3(4, -2, 0), Get<TestWrite>("TestWrite").pos);

            // Under a culture with decimal commas, fractional positions must still round-trip.
            // Play.Dispose restores the culture afterwards.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            Start();
            Engine.Open("Extras");
            // Moving SavedGround before the first frame makes the rebuilt ground take this
            // position, fractions included.
            Obj("SavedGround").transform.position = new Vector3(4.5f, -2.25f, 0);
            Frames(1);
            Assert.Equal(new Vector3(4.5f, -2.25f, 0), Obj("Ground(Clone)").transform.position);

            ScreenshotController screenshots = Get<ScreenshotController>("ScreenshotController");
            screenshots.Left();
            // Left from the first character wraps to the last one, index 38, and only that one is
            // shown.
            Assert.Equal(38, screenshots.num);
            Assert.Single(screenshots.Players, p => p.activeSelf);
            Assert.True(screenshots.Players[38].activeSelf);
            screenshots.Right();
            // Right from the last character wraps back to index 0.
            Assert.True(screenshots.Players[0].activeSelf);

            SellPanelController sell = Get<SellPanelController>("SellPanelController");
            sell.ActivetedTheDesirePanel(1);
            // Opening panel 1 shows its slider, and TunrOffAll then hides every slider.
            Assert.True(sell.SellSliders[1].activeSelf);
            sell.TunrOffAll();
            Assert.DoesNotContain(sell.SellSliders, s => s.activeSelf);

            Assert.Single(Get<TestRandomPlayer>("TestRandomPlayer").Players, p => p.activeSelf);
        }
    }
}
