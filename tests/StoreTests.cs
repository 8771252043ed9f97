/*
 * Checks the character store. Ownership is kept in the PlayerRarity data file, with one element
 * per character whose text is "10" when owned and "0" when not. The chosen character is kept as
 * the CharacterNumber saved value. Buying with gems marks ownership and selects the character, and
 * both survive a restart.
 */
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class StoreTests : Play
    {
        /// <summary>
        /// Reads one character's stored text, and throws if the element is missing.
        /// </summary>
        string Saved(string character) => XDocument.Load(DataFile("PlayerRarity")).Root.Element(character).Value;

        [Fact]
        public void CharacterBoughtWithGemsIsMarkedAndKeptAcrossRestarts()
        {
            Start();
            // The file lists 39 characters, and P1 is owned from the start.
            Assert.Equal(39, XDocument.Load(DataFile("PlayerRarity")).Root.Elements().Count());
            Assert.Equal("10", Saved("P1"));
            Assert.Equal("10/10", Get<Text>("RarityText").text);
            StoreController store = Get<StoreController>("Store");
            WhichPlayerIsActive player = Get<WhichPlayerIsActive>("MenuPlayer");

            store.ActivateCharacter(3);
            Frames(1);
            // Index 3 shows P4, because the names count from 1.
            Assert.True(Obj("P4").activeSelf);
            Assert.False(Obj("P1").activeSelf);
            Assert.Equal("0/10", Get<Text>("RarityText").text);
            Assert.Equal("100", Get<Text>("PriceText").text);
            Assert.True(Obj("PriceButton").activeSelf);
            Assert.True(Obj("RedLights").activeSelf);
            // An unowned character shows its price and red lights instead of the use button.
            Assert.False(Obj("UseButton").activeSelf);

            player.WillUsedThisPlayer();
            Assert.Equal(0, PlayerPrefs.GetInt("CharacterNumber"));
            // With too few gems, nothing is bought or chosen.
            Assert.Equal("0", Saved("P4"));

            Get<CoinController>("CoinController").Gem = 250;
            Frames(1);
            player.WillUsedThisPlayer();
            // With 250 gems, the price of 100 is paid, leaving 150.
            Assert.Equal(150, Get<CoinController>("CoinController").Gem);
            Assert.Equal("10", Saved("P4"));
            Assert.Equal(3, PlayerPrefs.GetInt("CharacterNumber"));
            Assert.True(Obj("Character4").activeSelf);
            Assert.False(Obj("Character1").activeSelf);

            Start();
            Assert.True(Obj("Character4").activeSelf);
            Assert.False(Obj("Character1").activeSelf);
            Assert.Equal("10", Saved("P4"));
            Assert.Equal(150, Get<CoinController>("CoinController").Gem);
        }

        [Fact]
        public void OwnedCharacterShowsUseOrUsedNowAndBackShowsTheChoice()
        {
            Start();
            StoreController store = Get<StoreController>("Store");
            WhichPlayerIsActive player = Get<WhichPlayerIsActive>("MenuPlayer");
            store.ActivateCharacter(0);
            // The owned character in use shows UsedNow with green lights.
            Assert.True(Obj("UsedNowButton").activeSelf);
            Assert.False(Obj("UseButton").activeSelf);
            Assert.True(Obj("GreenLights").activeSelf);

            PlayerPrefs.SetInt("CharacterNumber", 5);
            store.ActivateCharacter(0);
            Assert.True(Obj("UseButton").activeSelf);
            Assert.False(Obj("UsedNowButton").activeSelf);
            // An owned character that is not in use shows Use with blue lights.
            Assert.True(Obj("BlueLights").activeSelf);
            player.BackToMainMenuFromStore();
            // Leaving the store shows the saved choice, index 5, which is Character6.
            Assert.True(Obj("Character6").activeSelf);
            Assert.False(Obj("Character1").activeSelf);

            player.UseThis();
            // UseThis chooses the character in view, index 0, and saves it.
            Assert.Equal(0, PlayerPrefs.GetInt("CharacterNumber"));
            Assert.True(Obj("Character1").activeSelf);
            Assert.False(Obj("Character6").activeSelf);
            Assert.True(Obj("UsedNowButton").activeSelf);
        }
    }
}
