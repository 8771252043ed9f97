/*
 * Serves as the base for every test class here. Each test gets a fresh temporary data folder,
 * passed to the game through PERSISTENT_DATA_PATH, and the engine's log lines are collected in
 * Log. Dispose restores console logging and the culture, then deletes the folder. The helpers
 * start the game, preset saved values, step frames, find objects and components by name, and walk
 * the menu into a level or challenge. Tests run one at a time because the environment variable and
 * Engine.Log are shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Each test plays the host's scenes with its own saved data, as the game started by the host.
    public abstract class Play : IDisposable
    {
        protected readonly List<string> Log = new List<string>();
        /// <summary>
        /// A new folder name per test instance keeps saved files from leaking between tests.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "bounce-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The culture at construction, restored on Dispose because some tests change it.
        /// </summary>
        readonly CultureInfo culture = CultureInfo.CurrentCulture;

        protected Play()
        {
            // This is set before any scene starts, so the game's data files land in this folder.
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
            Engine.Log = Log.Add;
        }

        public void Dispose()
        {
            Engine.Log = Console.WriteLine;
            CultureInfo.CurrentCulture = culture;
            // Deletes the folder and everything the test saved in it.
            Directory.Delete(folder, true);
        }

        protected string DataFile(string name) => Path.Combine(folder, name);

        // the game starts at MainMenu, as after a restart of the program
        protected static void Start(int seed = 1)
        {
            // Starts the scenes with the given seed, then runs two frames.
            Scenes.Start(seed);
            Engine.Step(2);
        }

        // saved values as a former session left them, then the game starts
        protected static void StartWith(params (string Key, object Value)[] values)
        {
            // One start comes before the values are written, and the Start at the end restarts the
            // game so it reads them on launch, as if an earlier run had left them.
            Scenes.Start(1);
            foreach ((string key, object value) in values)
            {
                if (value is int number)
                {
                    PlayerPrefs.SetInt(key, number);
                }
                else if (value is float amount)
                {
                    PlayerPrefs.SetFloat(key, amount);
                }
                else
                {
                    // Any value that is not an int or a float must be a string, or this cast
                    // throws.
                    PlayerPrefs.SetString(key, (string)value);
                }
            }
            PlayerPrefs.Save();
            Start();
        }

        protected static void Frames(int count = 1) => Engine.Step(count);

        protected static GameObject Obj(string name) => Program.Find(name);

        protected static T Get<T>(string name) => Obj(name).GetComponent<T>();

        protected static string Scene => SceneManager.GetActiveScene().name;

        protected static void Touch(string other, string player = "Player") => Program.Touch(true, Obj(player), Obj(other));

        protected static List<GameObject> Pieces()
        {
            Transform level = Obj("Level").transform;
            // Only direct children of Level count, not deeper descendants.
            return Enumerable.Range(0, level.childCount).Select(i => level.GetChild(i).gameObject).ToList();
        }

        // from the menu into a level, built and past its start count
        protected static void EnterLevel(int number)
        {
            MainMenuLevelsController pages = Get<MainMenuLevelsController>("MainMenuLevelsController");
            // There are ten levels per page: level 9 turns no page, level 11 turns one, and level
            // 50 turns four.
            for (int page = 0; page < (number - 1) / 10; page++)
            {
                pages.Right();
            }
            Frames(2);
            Get<LoadLevels>("LevelButton" + number).LoadLevel();
            // 160 frames cover building the level and its start count.
            Frames(160);
        }

        protected static void EnterChallenge(int number)
        {
            Get<ChallengePanelNumberString>("ChallengePanelNumberString").LoadChallenge(number);
            Frames(1);
        }
    }
}
