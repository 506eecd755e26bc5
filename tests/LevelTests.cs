/*
 * Plays the level and hangar scenes through Game. The tests feed input with host commands such as
 * tilt, hold, tap, press, key and wait, or they move objects and set fields directly. They read
 * the results back from transforms, component fields, PlayerPrefs, clone counts and the loaded
 * scene name. Several tests switch off the player's DistanceManager so that its movement stays out
 * of the positions being measured. Yaw is read as an Euler angle, which wraps into 0 to 360, so a
 * small left turn reads just under 360.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void HoldingTheForwardZoneFliesTheHelicopterForward()
    {
        Game.Start("ChaseIt");
        // The DistanceManager is disabled so the forward travel measured below comes only from the
        // held touch zone.
        Game.Get<DistanceManager>("Player").enabled = false;
        Game.Do("frames 1");
        float z = Game.At("Player").position.z;
        Game.Do("hold 100 230 60");
        // The held touch must carry the player 30 to 60 units forward along z.
        Assert.InRange(Game.At("Player").position.z - z, 30, 60);
    }

    [Fact]
    public void TiltFromTheCalibratedRestSteersTheHelicopterAndEasesTheCamera()
    {
        Game.Start("ChaseIt");
        Game.Do("tilt 0.2 0 -1");
        // Calibrating while tilted 0.2 makes that tilt the rest pose, so the later tilt of 0.7
        // steers as 0.5 past rest.
        AccelerometerCalibrator.Calliberate();
        Game.Do("frames 1", "tilt 0.7 0 -1", "frames 30");
        Assert.InRange(Game.At("Player").localEulerAngles.y, 10, 20);
        // The camera rig View eases after the player, so it is given a wider range than the
        // player.
        Assert.InRange(Game.At("View").localEulerAngles.y, 10, 30);
        // On WindowsEditor the steering comes from the axis command instead of the accelerometer.
        // Turning left wraps the yaw, so 355 to 359 means 1 to 5 degrees left.
        Game.Do("platform WindowsEditor", "axis -0.7 0", "frames 25");
        Assert.InRange(Game.At("Player").localEulerAngles.y, 355, 359);
        Assert.InRange(Game.At("View").localEulerAngles.y, 340, 355);
    }

    [Fact]
    public void YawStopsNearFortyDegreesUnlessTurningBack()
    {
        Game.Start("ChaseIt");
        Game.Do("tilt 0 0 -1");
        AccelerometerCalibrator.Calliberate();
        Game.Do("tilt 1 0 -1", "frames 55");
        // After 55 frames at full tilt, the yaw settles between 38 and 41 degrees instead of
        // growing further.
        Assert.InRange(Game.At("Player").localEulerAngles.y, 38, 41);
        Game.Do("tilt -1 0 -1", "frames 3");
        // Reversing the tilt for 3 frames lowers the yaw to 35 to 38, so the limit only stops
        // turning further out.
        Assert.InRange(Game.At("Player").localEulerAngles.y, 35, 38);
    }

    [Fact]
    public void HeightStaysBetweenLowerYAndUpperY()
    {
        Game.Start("ChaseIt");
        Game.Do("frames 1");
        Game.At("Player").position = new Vector3(0, 1000, 0);
        Game.Do("frames 1");
        // Within one frame a height above the range is pulled back to 299.9, and a height below it
        // is pulled up to 30.1. Both values are compared to two decimals.
        Assert.Equal(299.9f, Game.At("Player").position.y, 2);
        Game.At("Player").position = Vector3.zero;
        Game.Do("frames 1");
        Assert.Equal(30.1f, Game.At("Player").position.y, 2);
    }

    [Fact]
    public void TouchingTheBarrierShowsTheBlockageUntilTheHelicopterLeaves()
    {
        Game.Start("ChaseIt");
        // The private flag bound is read by reflection because the test has no public view of it.
        FieldInfo bound = typeof(HeliController).GetField("bound", BindingFlags.Instance | BindingFlags.NonPublic);
        Game.Do("frames 1");
        Game.At("Player").position = new Vector3(0, 100, 2992);
        Game.Do("frames 2");
        // At z 2992 the player is at the barrier, and the flag is set within 2 frames. Moving back
        // to z 2000 clears it.
        Assert.True((bool)bound.GetValue(Game.Get<HeliController>("Player")));
        Game.At("Player").position = new Vector3(0, 100, 2000);
        Game.Do("frames 2");
        Assert.False((bool)bound.GetValue(Game.Get<HeliController>("Player")));
    }

    [Fact]
    public void MenuHelicopterSpinsAndResetRotEasesYawBack()
    {
        Game.Start("mainmenu");
        Game.Do("frames 10");
        // Ten frames turn the menu helicopter by 5 degrees, which is half a degree per frame.
        Assert.Equal(5f, Game.At("Gunship").localEulerAngles.y, 1);
        Game.Start("ChaseIt");
        // The player calibrates at rest, turns with a 0.5 tilt for 20 frames, returns to rest and
        // calibrates again.
        Game.Do("tilt 0 0 -1", "frames 1", "press Health Calliberate", "tilt 0.5 0 -1", "frames 20", "tilt 0 0 -1",
            "press Health Calliberate", "frames 120");
        // After 120 frames the yaw must be between 0 and 0.2. Wrapping means a yaw that had
        // overshot to the left would read near 360 and fail.
        Assert.InRange(Game.At("Player").localEulerAngles.y, 0, 0.2f);
    }

    [Fact]
    public void RocketsAlternateLaunchersAtMostEveryFourTenthsOfASecond()
    {
        Game.Start("ChaseIt");
        // The tap at 1700, 480 fires the first rocket once half a second has passed. After that
        // shot the pod points at RightLauncher.
        Game.Do("wait 0.5", "tap 1700 480");
        Assert.Equal(1, Game.Count("Rocket(Clone)"));
        Assert.Equal("RightLauncher", Game.Get<FireControllerASM>("RocketPod").launcher.name);
        // Pressing fire at once is refused, so the count stays at 1.
        Game.Do("press RocketPod rocketFireBtn");
        Assert.Equal(1, Game.Count("Rocket(Clone)"));
        // After 0.4 seconds a second rocket leaves from the other side, LeftLauncher.
        Game.Do("wait 0.4", "press RocketPod rocketFireBtn", "frames 1");
        Assert.Equal(2, Game.Count("Rocket(Clone)"));
        Assert.Equal("LeftLauncher", Game.Get<FireControllerASM>("RocketPod").launcher.name);
        // Two rockets cost 200, which is 100 each, added to the player's AmmoUsedPrice.
        Assert.Equal(200, Game.Get<AmmoUsedCost>("Player").AmmoUsedPrice);
    }

    [Fact]
    public void RocketsNeedTheCrosshairInsideTheAimCone()
    {
        Game.Start("ChaseIt");
        // After 1.1 seconds aimed at rest, the crosshair is drawn and the enemy life bar is shown.
        Game.Do("tilt 0 0 -1", "frames 1", "wait 1.1");
        Assert.True(Game.Get<Renderer>("Crosshair").enabled);
        Assert.True(Game.Active("EnemyLifeBar"));
        // Holding a 0.8 tilt for 3 seconds turns the aim away. The crosshair goes off and the fire
        // button launches nothing.
        Game.Do("tilt 0.8 0 -1", "wait 3", "press RocketPod rocketFireBtn");
        Assert.Contains("renderer off", Game.Do("show Crosshair"));
        Assert.Equal(0, Game.Count("Rocket(Clone)"));
        // Back at rest for 4 seconds, the crosshair returns and the same button fires one rocket.
        Game.Do("tilt 0 0 -1", "wait 4", "press RocketPod rocketFireBtn", "frames 1");
        Assert.Contains("renderer on", Game.Do("show Crosshair"));
        Assert.Equal(1, Game.Count("Rocket(Clone)"));
    }

    [Fact]
    public void MissilesSpendTheCountThatTheAmmoTextShows()
    {
        Game.Start("ChaseIt", "Appche", 1);
        Game.Do("frames 2");
        // The ammo text shows the saved missile count of 1.
        Assert.Equal("1", Game.Text("AmmoText"));
        Game.Do("press RocketPod messileShootbtn", "frames 1");
        Assert.Equal("0", Game.Text("AmmoText"));
        Assert.Equal(1, Game.Count("Missile(Clone)"));
        // The wait of 1.1 seconds is longer than the launcher's Delay of 1, but the count is now
        // 0, so Shoot returns before it spawns another missile.
        Game.Do("wait 1.1", "press RocketPod messileShootbtn", "frames 1");
        Assert.Equal(1, Game.Count("Missile(Clone)"));
    }

    [Fact]
    public void MachineGunFiresOnATapAndEveryFifthOfASecondWhileHeld()
    {
        Game.Start("ChaseIt");
        // The tap at 1700, 180 fires one bullet.
        Game.Do("frames 1", "tap 1700 180");
        Assert.Equal(1, Game.Count("Bullet(Clone)"));
        Game.Do("press Gun gunShootTrue", "wait 1", "press Gun gunShootFalse", "wait 1");
        // Holding the gun for 1 second adds about one bullet every 0.2 seconds, so the total is 1
        // + 4 to 6 (5 to 7 in all). The extra second after release must add none.
        Assert.InRange(Game.Count("Bullet(Clone)"), 5, 7);
    }

    [Fact]
    public void HealthBarEmptiesSegmentsAsHpFallsAndShowsTheCash()
    {
        Game.Start("ChaseIt", "cash", 42);
        // Cash is shown as saved. With HP set to 270, segment I5 empties while I4 stays full.
        Game.Do("frames 1", "set Player DamageManager HP 270", "frames 1");
        Assert.Equal("42", Game.Text("Cash"));
        Assert.Equal("health_empty", Game.Sprite("I5"));
        Assert.Equal("health_full", Game.Sprite("I4"));
    }

    [Fact]
    public void HealthSegmentsStayFullAbove96PercentAndUnchangedBelow2()
    {
        Game.Start("ChaseIt");
        // HP 577 falls in the top range, where every segment stays full.
        Game.Do("frames 1", "set Player DamageManager HP 577", "frames 1");
        Assert.Equal("health_full", Game.Sprite("I10"));
        // HP 6 is below the lower bound named by the test, so the segments keep their last
        // sprites, and I10 stays full.
        Game.Do("set Player DamageManager HP 6", "frames 1");
        Assert.Equal("health_full", Game.Sprite("I10"));
    }

    [Fact]
    public void ManualCalibrationHidesTheButtonCalibratesAtStartAndBackOpensTheMenu()
    {
        Game.Start("ChaseIt", "manualcalib", 1);
        Game.Do("tilt 0.3 0.2 -1", "frames 1");
        // With manualcalib saved as 1, the calibrate button is hidden.
        Assert.False(Game.Active("CalliberateButton"));
        // The calibrated input stays zero even though the device is tilted when the scene starts.
        Assert.Equal(Vector3.zero, AccelerometerCalibrator.CalliberatedInput);
        Game.Do("press Health back", "frames 1");
        Assert.Equal("mainmenu", Game.Scene);
    }

    [Fact]
    public void DestroyingEveryEnemyCompletesTheMissionAndTalliesTheCash()
    {
        // Unlockedmissions 2 is saved so that completing this mission raises it to 3.
        Game.Start("ChaseIt Two Enemies", "cash", 1000, "Unlockedmissions", 2);
        Game.Do("frames 1");
        Assert.Equal("2/2", Game.Text("TargetCounter"));
        // Cash is set after loading, so the payout is checked against 3500.
        PlayerPrefs.SetInt("cash", 3500);
        Game.Do("set Enemy2 DamageManager HP 0", "frames 2");
        // With Enemy2 destroyed, the player's target moves to the remaining Enemy1.
        Assert.Equal("Enemy1", Game.Get<DistanceManager>("Player").target.name);
        Game.Do("set Enemy1 DamageManager HP 0", "frames 2");
        Pause pause = Game.Get<Pause>("Plane");
        Assert.Equal("0/2", Game.Text("TargetCounter"));
        // After the last kill, the player's HP is set to 500 and the radar is turned off.
        Assert.Equal(500, Game.Get<DamageManager>("Player").HP);
        Assert.False(Game.Get<RadarSystem>("Player").enabled);
        Assert.Equal(3, Game.Pref("Unlockedmissions"));
        Assert.Equal(2500, pause.DestructionCash);
        // The reward is checked as a range from 6000 to 7999, not as an exact value.
        Assert.InRange(pause.MissionRewardCash, 6000, 7999);
        // The saved cash is the starting 3500, minus the ammo cost, plus the reward.
        Assert.Equal(3500 - pause.AmmoUsedCash + pause.MissionRewardCash, Game.Pref("cash"));
        // The completion dialog appears between 3.9 and 4.1 seconds after the kill.
        Game.Do("wait 3.9");
        Assert.False(Game.Active("MissionCompleteDialog"));
        Game.Do("wait 0.2");
        Assert.True(Game.Active("MissionCompleteDialog"));
        Game.Do("press Plane next", "wait 2");
        // The next button loads the following mission after 2 seconds.
        Assert.Equal("ChaseIt Single Enemy Fast Motion", Game.Scene);
    }

    [Fact]
    public void AMissionThatCostsMoreThanItEarnsSavesNoCashAndNeverLowersProgress()
    {
        Game.Start("ChaseIt", "Unlockedmissions", 4);
        // An ammo cost of 100000 outweighs any reward on this mission.
        Game.Do("frames 1", "set Player AmmoUsedCost AmmoUsedPrice 100000", "set Enemy1 DamageManager HP 0", "frames 2");
        // The saved cash stays at 0 instead of going negative, while the TotalCash text shows the
        // negative result.
        Assert.Equal(0, Game.Pref("cash"));
        Assert.StartsWith("-", Game.Text("TotalCash"));
        // Finishing this mission with 4 already unlocked leaves progress at 4.
        Assert.Equal(4, Game.Pref("Unlockedmissions"));
    }

    [Fact]
    public void EscapePausesAfterFourTenthsOfASecondAndResumeRestores()
    {
        Game.Start("ChaseIt");
        Game.Do("frames 1", "key Escape");
        // Escape shows the menu and a tip from Tips at once, and it switches the radar off.
        Assert.True(Game.Active("PauseMenu"));
        Assert.Contains(Game.Text("PauseTip"), Game.Get<Pause>("Plane").Tips);
        Assert.False(Game.Get<RadarSystem>("Player").enabled);
        Game.Do("wait 0.35");
        // Time keeps running at 0.35 seconds and is stopped by 0.45 seconds, so the freeze comes
        // about 0.4 seconds after the key.
        Assert.Equal(1f, Time.timeScale);
        Game.Do("wait 0.1");
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Game.Active("Rotor"));
        // While paused, the rotor object is hidden and the static SimpleRotation.shouldStop is
        // set.
        Assert.True(SimpleRotation.shouldStop);
        Game.Do("press Plane Resume", "frames 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Game.Active("Rotor"));
        Assert.False(Game.Active("PauseMenu"));
        Assert.True(Game.Get<RadarSystem>("Player").enabled);
    }

    [Fact]
    public void PauseMenuRestartsTheLevelOrOpensTheHangar()
    {
        Game.Start("ChaseIt Two Enemies");
        GameObject plane = Game.Obj("Plane");
        Game.Do("frames 1", "key Escape", "wait 0.5", "press Plane Restart", "wait 2");
        // Unity's == reports a destroyed object as null, which shows that the old Plane was
        // replaced when the level reloaded.
        Assert.True(plane == null);
        Assert.Equal("ChaseIt Two Enemies", Game.Scene);
        // The restart brings time back to 1 after the pause had stopped it.
        Assert.Equal(1f, Time.timeScale);
        // The menu button works even when pressed straight after Escape, and it opens the hangar
        // scene store2.
        Game.Do("frames 1", "key Escape", "press Plane Menu", "wait 2");
        Assert.Equal("store2", Game.Scene);
    }

    [Fact]
    public void ThePlayerLosingAllHpShowsTheGameOverDialogAfterTwoSeconds()
    {
        Game.Start("ChaseIt");
        Transform player = Game.At("Player");
        Game.Do("frames 1", "set Player DamageManager HP 0", "frames 1");
        // HP 0 sets the static Pause.Gameover within one frame.
        Assert.True(Pause.Gameover);
        Vector3 wreck = player.position;
        Game.Do("wait 0.5", "tap 1700 480", "tap 1700 180");
        // After game over, taps fire nothing and create no splash.
        Assert.Equal(0, Game.Count("Rocket(Clone)") + Game.Count("Bullet(Clone)") + Game.Count("Splash(Clone)"));
        Game.Do("hold 100 230 30");
        // Holding the forward zone no longer moves the wreck.
        Assert.Equal(wreck, player.position);
        Assert.False(Game.Active("TopBar"));
        Assert.NotEqual("", Game.Text("GameOverTip"));
        Game.Do("wait 0.7");
        // The game over dialog is still hidden 0.7 seconds after the hold.
        Assert.False(Game.Active("GameOverDialog"));
        Game.Do("wait 0.2", "key Escape");
        // Once the dialog is up, Escape does not open the pause menu over it.
        Assert.True(Game.Active("GameOverDialog"));
        Assert.False(Game.Active("PauseMenu"));
    }

    [Fact]
    public void PurchaseDialogsFreezeTheLevelAndEscapeClosesThem()
    {
        Game.Start("ChaseIt");
        Game.Do("frames 1", "press Plane showBoostPurchase", "frames 1");
        // The boost dialog stops time and hides the play controls.
        Assert.True(Game.Active("BoostDialog"));
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Game.Active("PlayControls"));
        // Escape closes the purchase dialog and resumes time without opening the pause menu.
        Game.Do("key Escape");
        Assert.False(Game.Active("BoostDialog"));
        Assert.False(Game.Active("PauseMenu"));
        Assert.Equal(1f, Time.timeScale);
        // The cash dialog also stops time, checked here after half a second.
        Game.Do("press Plane inappCash_dialogue", "wait 0.5");
        Assert.Equal(0f, Time.timeScale);
        Game.Do("key Escape");
        Assert.False(Game.Active("CashDialog"));
        Assert.True(Game.Active("PlayControls"));
        Assert.Equal(1f, Time.timeScale);
        // The video boost dialog is opened directly so that its hide button can be checked alone.
        Game.Obj("VideoBoostDialog").SetActive(true);
        Game.Do("press Plane hideBoostVideoDialog");
        Assert.False(Game.Active("VideoBoostDialog"));
    }

    [Fact]
    public void TheMissedImageShowsAtMostOnceInSixSeconds()
    {
        Game.Start("ChaseIt");
        Game.Do("frames 1", "press Plane missed_imageEnable");
        // The first call shows the image.
        Assert.True(Game.Active("MissedImage"));
        Game.Obj("MissedImage").SetActive(false);
        // A second call within 6 seconds does not show the hidden image again.
        Game.Do("press Plane missed_imageEnable");
        Assert.False(Game.Active("MissedImage"));
        // After 6.1 seconds the image can show again.
        Game.Do("wait 6.1", "press Plane missed_imageEnable");
        Assert.True(Game.Active("MissedImage"));
    }

    [Fact]
    public void EnemiesInRangeSwitchOnKeepTheLevelsChaseDistanceAndTakeTheirWaypoint()
    {
        Game.Start("ChaseIt Single Enemy Fast Motion");
        Game.Do("frames 1");
        // Enemy1 starts in range, so its flight scripts switch on and it and the player target
        // each other.
        Assert.True(Game.Get<FlightSystem>("Enemy1").enabled);
        Assert.True(Game.Get<FlightOnHit>("Enemy1").enabled);
        Assert.Equal("Player", Game.Get<DistanceManager>("Enemy1").target.name);
        Assert.Equal("Enemy1", Game.Get<DistanceManager>("Player").target.name);
        Game.Do("wait 5");
        // After 5 seconds the enemy is 450 to 550 along z and stays 50 to 70 units ahead of the
        // player.
        Assert.InRange(Game.At("Enemy1").position.z, 450, 550);
        Assert.InRange(Game.At("Enemy1").position.z - Game.At("Player").position.z, 50, 70);
        // When the enemy is placed on Waypoint1, its flight target moves to Waypoint2 in the next
        // frame.
        Game.At("Enemy1").position = Game.At("Waypoint1").position;
        Game.Do("frames 1");
        Assert.Equal("Waypoint2", Game.Get<FlightSystem>("Enemy1").target.name);
    }

    [Fact]
    public void AnEnemyOutOfRangeStaysOff()
    {
        Game.Start("ChaseIt");
        // An ActivationDistance of 100 puts the enemy out of range, so its flight and AI stay
        // disabled.
        Game.Do("set Enemy1 HeliActivation ActivationDistance 100", "frames 5");
        Assert.False(Game.Get<FlightSystem>("Enemy1").enabled);
        Assert.False(Game.Get<AIController>("Enemy1").enabled);
    }

    [Fact]
    public void AnEnemyFarAheadSlowsDownUnlessThePlayerBoosts()
    {
        Game.Start("ChaseIt");
        Game.Get<DistanceManager>("Player").enabled = false;
        Game.Do("frames 1");
        // With the enemy placed 120 units ahead of the player, its Speed becomes 49.5 within 3
        // frames.
        Game.At("Enemy1").position = Game.At("Player").position + new Vector3(0, 0, 120);
        Game.Do("frames 3");
        Assert.Equal(49.5f, Game.Get<FlightSystem>("Enemy1").Speed);
        // A full boost tank is held while boosting, and the enemy's Speed becomes 30.
        SpeedBooster._fullBoost();
        Game.Do("press Boost boostTrue", "frames 3");
        Assert.Equal(30f, Game.Get<FlightSystem>("Enemy1").Speed);
    }

    [Fact]
    public void TurretFiresAtThePlayerInRangeWithLineOfSightAfterItsDelay()
    {
        Game.Start("ChaseIt");
        Game.Get<DistanceManager>("Player").enabled = false;
        // The turret is placed 200 units behind the player.
        Game.At("Turret").position = new Vector3(0, 100, -200);
        Game.Do("wait 2.9");
        // No shell is fired by 2.9 seconds, and one is fired by 3.4 seconds.
        Assert.Equal(0, Game.Count("Shell(Clone)"));
        Game.Do("wait 0.5");
        Assert.Equal(1, Game.Count("Shell(Clone)"));
    }

    [Fact]
    public void TurretHoldsFireWithoutLineOfSight()
    {
        Game.Start("ChaseIt");
        Game.Get<DistanceManager>("Player").enabled = false;
        Game.At("Turret").position = new Vector3(0, 100, -200);
        // The barrier halfway between the turret and the player blocks the line of sight, so no
        // shell is fired in 4 seconds.
        Game.At("Barrier").position = new Vector3(0, 100, -100);
        Game.Do("wait 4");
        Assert.Equal(0, Game.Count("Shell(Clone)"));
    }

    [Fact]
    public void JetsSpawnNearTheCarrierAtTwoSecondsAndNoMoreThanQuantity()
    {
        Game.Start("ChaseIt");
        Game.Do("set Carrier jetsInstantiation Quantity 1", "wait 1.9");
        // No jet exists at 1.9 seconds, and one exists by 2.1 seconds.
        Assert.Equal(0, Game.Count("F16(Clone)"));
        Game.Do("wait 0.2");
        Assert.Equal(1, Game.Count("F16(Clone)"));
        // The jet spawns at a height of 405 to 605.
        Assert.InRange(Game.At("F16(Clone)").position.y, 405, 605);
        Game.Do("wait 40");
        // Forty more seconds add no second jet, since Quantity is 1.
        Assert.Equal(1, Game.Count("F16(Clone)"));
    }

    [Fact]
    public void RunningOutOfFuelLoadsTheFirstScene()
    {
        Game.Start("ChaseIt");
        // t1 is set to 1, and the scene still holds at 0.9 seconds.
        Game.Do("set Fuel fuelControler t1 1", "wait 0.9");
        Assert.Equal("ChaseIt", Game.Scene);
        Game.Do("wait 0.2");
        // By 1.1 seconds the splash scene has loaded.
        Assert.Equal("splash", Game.Scene);
    }

    [Fact]
    public void AProjectileCostsItsPriceAndHittingWaterSplashesAndRemovesIt()
    {
        Game.Start("ChaseIt");
        Game.Do("frames 1", "press Gun gunShootTrue", "wait 0.25", "press Gun gunShootFalse");
        // A 0.25-second hold fires one bullet, which adds its price of 10.
        Assert.Equal(1, Game.Count("Bullet(Clone)"));
        Assert.Equal(10, Game.Get<AmmoUsedCost>("Player").AmmoUsedPrice);
        // Moving the bullet below the water at y -5 removes it and spawns one splash within 3
        // frames.
        Game.At("Bullet(Clone)").position = new Vector3(0, -5, 500);
        Game.Do("frames 3");
        Assert.Equal(0, Game.Count("Bullet(Clone)"));
        Assert.Equal(1, Game.Count("Splash(Clone)"));
    }

    [Fact]
    public void HoldingBoostRaisesTheChaseSpeedUntilTheTankIsEmpty()
    {
        Game.Start("ChaseIt");
        Game.Do("frames 1", "press Boost boostTrue", "frames 1");
        // With an empty tank, holding boost does nothing.
        Assert.False(SpeedBooster.boost);
        SpeedBooster._halfBoost();
        Game.Do("frames 1");
        Assert.True(SpeedBooster.boost);
        // Half a tank turns boost on and raises the chase speed from 30 to 60.
        Assert.Equal(60f, DistanceManager.translateSpeed);
        Game.Do("wait 5.1");
        // After 5.1 seconds the half tank is empty, so boost ends and the speed returns to 30.
        Assert.False(SpeedBooster.boost);
        Assert.Equal(30f, DistanceManager.translateSpeed);
    }

    [Fact]
    public void HangarObjectsSpinFollowAndShowTheirText()
    {
        Game.Start("store2");
        Game.Do("frames 10");
        // Ten frames turn the hangar helicopter to 7 degrees.
        Assert.Equal(7f, Game.At("Gunship").eulerAngles.y, 1);
        Assert.Equal(new Vector3(0, 5, -20), Game.At("Main Camera").position);
        Assert.Equal(new Vector3(0, -12.5f, -20), Game.At("Reflection Probe").position);
        // The upgrade hint shows for the starting helicopter and hides after switching to Tiger.
        Assert.True(Game.Active("UpgradeHint"));
        Game.Do("press Hangar ChangeHeli Tiger");
        Assert.False(Game.Active("UpgradeHint"));
    }

    [Fact]
    public void LevelObjectsFollowPointSpinAndClamp()
    {
        Game.Start("ChaseIt");
        Game.Do("frames 2");
        Transform helper = Game.At("Camhelper"), player = Game.At("Player");
        // The main camera sits 30 units behind Camhelper along its forward axis.
        Assert.Equal(helper.position - helper.forward * 30, Game.At("Main Camera").position);
        // The rear camera sits 40 units ahead of the player and 7 units below.
        Assert.Equal(player.position + player.forward * 40 + new Vector3(0, -7, 0), Game.At("RearCamera").position);
        // The radar faces the player, with a dot product above 0.99.
        Assert.True(Vector3.Dot(Game.At("Radar").forward, (player.position - Game.At("Radar").position).normalized) > 0.99f);
        Assert.NotEqual(0f, Game.At("TailRotor").localEulerAngles.x);
        Assert.NotEqual(0f, Game.At("Rotor").localEulerAngles.y);
        Game.At("Enemy1").eulerAngles = new Vector3(0, 50, 0);
        Game.Do("frames 2");
        // An enemy yaw of 50 is clamped to 45 within 2 frames.
        Assert.Equal(45f, Game.At("Enemy1").eulerAngles.y, 1);
    }
}
