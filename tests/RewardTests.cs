/*
 * Checks what the game pays: experience and coins for finishing a level, the level-up gift, the
 * six-hour daily box, the bought gift, and gem purchases of coins and energy. Many cases preset
 * saved values with StartWith and then restart with Start. This shows that coins, gems, energy,
 * level and timers are read back from PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class RewardTests : Play
    {
        [Fact]
        public void FinishedLevelPaysOnceAndExperienceRaisesTheLevelWithAGift()
        {
            StartWith(("Experience", 80f));
            EnterLevel(1);
            Touch("Finish(Clone)");
            Frames(2);
            Experience experience = Get<Experience>("Experience");
            Assert.Equal(2, experience.Level);
            // 80 plus the 50 a finish pays makes 130. Crossing 100 gives level 2 with 30 left
            // over.
            Assert.Equal(30f, experience.ExperiencePoints);
            Assert.True(Obj("GiftBoxPanel").activeSelf);
            Assert.Equal("BoxOpen", Get<Animator>("GiftBoxPanel").state);
            CoinController coins = Get<CoinController>("CoinController");
            Assert.True(coins.Coin >= 50);
            // The finish pays 50, and the gift adds either more coins or some gems.
            Assert.True(coins.Coin > 50 || coins.Gem > 0);
            Get<OpenPrize>("GiftPanel").GetLevelUpGift();
            int coin = coins.Coin;
            // These values are taken after the gift is collected, to compare with those read after
            // a restart.
            int gem = coins.Gem;

            Start();
            Assert.Equal(coin, Get<CoinController>("CoinController").Coin);
            Assert.Equal(gem, Get<CoinController>("CoinController").Gem);
            Assert.Equal(2, Get<Experience>("Experience").Level);
            // A collected gift no longer shows after a restart.
            Assert.False(Obj("GiftBoxPanel").activeSelf);
        }

        [Fact]
        public void LevelUpComesAtTheThresholdAndGiftWaitsAcrossRestarts()
        {
            StartWith(("Experience", 99.5f));
            Assert.Equal(1, Get<Experience>("Experience").Level);
            // 99.5 stays below the threshold of 100.
            Assert.False(Obj("GiftBoxPanel").activeSelf);

            StartWith(("Experience", 100f));
            Assert.Equal(2, Get<Experience>("Experience").Level);
            // Reaching 100 at start saves LevelUp as 2, and the gift panel keeps showing across a
            // restart until it is collected.
            Assert.Equal(2f, PlayerPrefs.GetFloat("LevelUp"));
            Assert.True(Obj("GiftBoxPanel").activeSelf);
            Start();
            Assert.True(Obj("GiftBoxPanel").activeSelf);
        }

        [Fact]
        public void LeavingALevelUnfinishedPaysNothing()
        {
            Start();
            EnterLevel(1);
            Get<LevelsMenuController>("LevelsMenuController").MainMenu();
            Frames(1);
            Assert.Equal("MainMenu", Scene);
            Assert.Equal(0, Get<CoinController>("CoinController").Coin);
            Assert.Equal(0f, Get<Experience>("Experience").ExperiencePoints);
            Assert.Equal(1, PlayerPrefs.GetInt("AulString"));
        }

        [Fact]
        public void DailyBoxLocksForSixHoursAcrossRestartsUntilReset()
        {
            Start();
            // A fresh start with no saved daily box must log no exception.
            Assert.DoesNotContain(Log, line => line.Contains("Exception"));
            OpenPrize prize = Get<OpenPrize>("GiftPanel");
            Assert.True(Get<Button>("DailyGiftButton").interactable);
            Assert.False(Obj("DailyButtonLock").activeSelf);
            prize.OpenDailyBox();
            Frames(2);
            Assert.False(Get<Button>("DailyGiftButton").interactable);
            Assert.True(Obj("DailyTimer").activeSelf);
            // Right after opening, six hours less a moment show as 05h:59m.
            Assert.Equal("05h:59m", Get<Text>("DailyTimerText").text);

            Start();
            Assert.False(Get<Button>("DailyGiftButton").interactable);
            Assert.Equal("05h:59m", Get<Text>("DailyTimerText").text);

            TimeSpan gone = new TimeSpan(5, 29, 30);
            // DailyBox holds the opening time as DateTime.ToBinary text, and DailyTimer holds a
            // 21600-second lock, which is six hours.
            StartWith(("DailyBox", (DateTime.Now - gone).ToBinary().ToString()), ("DailyTimer", 21600f));
            Assert.True(Obj("DailyButtonLock").activeSelf);
            // 6 h minus 5 h 29 min 30 s leaves 30 min 30 s. After the moment already passed, this
            // shows as 30:29 in minutes and seconds.
            Assert.Equal("30:29", Get<Text>("DailyTimerText").text);

            // The . key resets the lock, so the box becomes free again.
            Engine.Press(".");
            Frames(2);
            Assert.True(Get<Button>("DailyGiftButton").interactable);
            Assert.False(Obj("DailyButtonLock").activeSelf);
            Assert.True(Obj("DailyTextFree").activeSelf);
        }

        [Fact]
        public void BoughtGiftNeedsFiveHundredCoinsAndPaysItsBox()
        {
            StartWith(("Coin", 499));
            // 499 coins leave the button disabled, and 500 enable it within one frame.
            Assert.False(Get<Button>("BuyGiftButton").interactable);
            CoinController coins = Get<CoinController>("CoinController");
            coins.Coin = 500;
            Frames(1);
            Assert.True(Get<Button>("BuyGiftButton").interactable);

            Get<OpenPrize>("GiftPanel").OpenBox();
            Assert.True(Obj("GiftBoxPanel").activeSelf);
            Assert.False(Obj("MenuPlayer").activeSelf);
            Assert.Equal("BoxOpen", Get<Animator>("GiftBoxPanel").state);
            // The box pays at least 600 coins or at least 5 gems, and both totals are saved to
            // PlayerPrefs at once.
            Assert.True(coins.Coin >= 600 || coins.Gem >= 5);
            Assert.Equal(coins.Coin, PlayerPrefs.GetInt("Coin"));
            Assert.Equal(coins.Gem, PlayerPrefs.GetInt("Gem"));
        }

        [Fact]
        public void GemsBuyCoinsAndEnergyOnlyWhereTheySuffice()
        {
            StartWith(("Gem", 100));
            CoinController coins = Get<CoinController>("CoinController");
            EnergyController energy = Get<EnergyController>("EnergyController");
            Assert.Equal(30, energy.Energy);
            Get<BuyCoins>("BuyCoins1").CheckAndPay();
            Assert.Equal(90, coins.Gem);
            // BuyCoins1 takes 10 gems for 1000 coins, while BuyCoins3 takes nothing from the 90
            // left.
            Assert.Equal(1000, coins.Coin);
            Get<BuyCoins>("BuyCoins3").CheckAndPay();
            Assert.Equal(90, coins.Gem);

            energy.Energy = 5;
            Get<RestoreToFullEnergy>("RestoreEnergy").CheckAndRestoreForGem();
            Assert.Equal(30, energy.Energy);
            // The gem restore fills energy from 5 to 30 for 10 gems, and the reward video fills it
            // without spending gems.
            Assert.Equal(80, coins.Gem);
            energy.Energy = 5;
            Get<RestoreToFullEnergy>("RestoreEnergy").CheckAndRestoreForRewardVideo();
            Assert.Equal(30, energy.Energy);
            Assert.Equal(80, coins.Gem);
            Get<RestoreToFullEnergy>("IncreaseEnergy").IncreaseEnergy();
            Assert.Equal(40, energy.FullEnergy);
            Assert.Equal(40, energy.Energy);
            // IncreaseEnergy spends 50 gems to raise the cap from 30 to 40 and fills energy to it.
            // With 30 gems left, a second call changes nothing.
            Assert.Equal(30, coins.Gem);
            Get<RestoreToFullEnergy>("IncreaseEnergy").IncreaseEnergy();
            Assert.Equal(40, energy.FullEnergy);

            Start();
            // Cap, energy, gems and coins all survive a restart.
            Assert.Equal(40, Get<EnergyController>("EnergyController").FullEnergy);
            Assert.Equal(40, Get<EnergyController>("EnergyController").Energy);
            Assert.Equal(30, Get<CoinController>("CoinController").Gem);
            Assert.Equal(1000, Get<CoinController>("CoinController").Coin);
        }
    }
}
