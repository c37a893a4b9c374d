/*
 * Builds each level in code when its scene is loaded. Build reads the number after "Level", makes
 * prefabs held out of play, then adds the game manager, player, camera, enemies and pickups.
 * Place, Sphere and Body each return the object they are given, so calls nest as
 * Body(Sphere(Place(...))) to make a placed object with a collider and a rigidbody. Build stores
 * the debris, hit flash and enemy bullet prefabs in static fields before it calls Enemy and
 * Turret, which read them, so that order must be kept.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// The host's scenes, built in code: "Level&lt;n&gt;" for any n is the one level with levelNum n;
/// any other name, such as LoseScene, is empty.
/// </summary>
public static class Level
{
    /// <summary>
    /// Set as BulletForce on the player's guns and on each turret. ShootingControls adds it once to
    /// each bullet it fires.
    /// </summary>
    const float PLAYER_BULLET_FORCE = 3000f;
    const float ENEMY_BULLET_FORCE = 1000f;

    /// <summary>
    /// Set anew by each Build and read by Enemy (debris, flash, flashX) and Turret (enemyBullet),
    /// so those helpers must run after the prefab section.
    /// </summary>
    static GameObject debris, flash, flashX, enemyBullet;

    public static void Build(string scene)
    {
        // "Level12" leaves "12" after Substring, so levelNum is 12. "Level" alone leaves an empty
        // string, which fails to parse, and "LoseScene" fails StartsWith, so no object is made.
        if (!scene.StartsWith("Level") || !int.TryParse(scene.Substring(5), out int levelNum)) return;

        // prefabs, held out of play for Instantiate to copy
        debris = Host.Prefab("debris");
        debris.AddComponent<ExplodeOut>().posDif = new Vector3(0, 2, 0);
        flash = Host.Prefab("hit flash");
        flashX = Host.Prefab("hit flash X");
        // The enemy bullet's collider is a trigger, so its contacts come as OnTriggerEnter. The
        // player's bullets below are solid and get OnCollisionEnter.
        enemyBullet = Bullet<EnemyBulletHits>("enemy bullet", "Untagged", true);
        GameObject destroyedBomb = Host.Prefab("destroyed bomb");
        destroyedBomb.AddComponent<ExplodeOutBomb>().posDif = new Vector3(0, 1, 0);
        GameObject bomb = Body(Sphere(Host.Prefab("bomb"), 0.5f, false));
        bomb.tag = "BOMB";
        bomb.AddComponent<PlayerBombHits>();

        // manager: counters, HUD with a text for each of its fields, colour switch
        GameObject manager = Place("game manager", Vector3.zero);
        GameManager game = manager.AddComponent<GameManager>();
        game.levelNum = levelNum;
        game.livesLeft = 3;
        game.enemiesLeft = 2; // the two must-kill enemies below
        GameHUDManager hud = manager.AddComponent<GameHUDManager>();
        // Each public TMP_Text field of GameHUDManager gets its own child object named after the
        // field. A text field added there is therefore filled with no change here, and Program's
        // Show walks the same fields.
        foreach (var field in typeof(GameHUDManager).GetFields())
        {
            if (field.FieldType == typeof(TMP_Text)) field.SetValue(hud, Place(field.Name, Vector3.zero, manager).AddComponent<TMP_Text>());
        }
        ColorChange colours = manager.AddComponent<ColorChange>();
        colours.REDobj = new Material();
        colours.BLUEobj = new Material();
        colours.changeColorPrimary = KeyCode.Q;
        colours.changeColorSecondary = KeyCode.E;

        // player, with guns ahead and the bomb left behind, clear of its own collider
        GameObject player = Body(Sphere(Place("player", Vector3.zero), 1f, false));
        player.tag = "PLAYER";
        player.AddComponent<PlayerControls1>().destroyedPlayer = Host.Prefab("wreck");
        ShootingControls guns = player.AddComponent<ShootingControls>();
        guns.BulletPrimary = Bullet<PlayerBulletHits>("red bullet", "PLAYERBULLETred", false);
        guns.BulletSecondary = Bullet<PlayerBulletHits>("blue bullet", "PLAYERBULLETblue", false);
        // Bullets of radius 0.25 start 2 ahead of the player's centre. That is past the player's
        // radius of 1 plus 0.25, so they do not touch the player on the first physics step.
        guns.BulletEmitterPrimary = Place("primary emitter", new Vector3(0.5f, 0, 2), player);
        guns.BulletEmitterSecondary = Place("secondary emitter", new Vector3(-0.5f, 0, 2), player);
        guns.BulletForce = PLAYER_BULLET_FORCE;
        guns.Bomb = bomb;
        // This is 2.5 behind, exactly the player's radius 1 plus the bomb's 0.5. Contact needs a
        // distance below the sum of the radii, so a dropped bomb starts just out of contact.
        guns.BombEmitter = Place("bomb emitter", new Vector3(0, 0, -2.5f), player);
        guns.destroyedBomb = destroyedBomb;
        player.AddComponent<LookAtMouse>().speed = 10f;
        Place("gun", new Vector3(0, 1, 0), player).AddComponent<MouseLookAt>();

        // camera above and behind the player, looking down at it
        GameObject view = Place("camera", Vector3.zero);
        view.tag = "MainCamera";
        view.AddComponent<Camera>();
        FollowTarget1 follow = view.AddComponent<FollowTarget1>();
        follow.target = player.transform;
        follow.offset = new Vector3(0, 40, -20);
        // The camera is placed here as well, so it frames the player at the origin from the start.
        // -offset is (0, -40, 20), which points down and ahead.
        view.transform.position = follow.offset;
        view.transform.rotation = Quaternion.LookRotation(-follow.offset);

        // enemies, each outside its range at the start
        Enemy<BaddieAI, EnemyHealthREDMustKill>("must-kill red", new Vector3(0, 0, 40)).posDif = new Vector3(10, 0, 0);
        // Turret gets the move component as dynamic. Every shooter type passed to it must have
        // Bullet, BulletEmitterBaddie and BulletForce members, which are checked only at run time.
        Turret(Enemy<BaddieAIshooting, EnemyHealthBLUEMustKill>("must-kill blue", new Vector3(-35, 0, 20)));
        Enemy<AIAttractionProximity, EnemyHealthRED>("red", new Vector3(35, 0, 20));
        Turret(Enemy<BaddieAIshootingAndMoving, EnemyHealthBLUE>("blue", new Vector3(-40, 0, -20)));
        Turret(Enemy<BaddieAIshootingSeeker, EnemyHealthRED>("red seeker", new Vector3(0, 0, -60)));
        Enemy<BaddieAIAttraction, EnemyHealthBLUE>("blue chaser", new Vector3(80, 0, 80));
        // It has no head or health script, only a solid body tagged BIGBAD.
        GameObject bigBad = Body(Sphere(Place("big bad", new Vector3(-80, 0, 80)), 1f, false));
        bigBad.tag = "BIGBAD";
        bigBad.AddComponent<BaddieAsProjectileAIAttraction>();
        // It has no collider or body.
        GameObject avoid = Place("avoid", new Vector3(42, 0, -42));
        avoid.tag = "AVOID";
        avoid.AddComponent<BackAndForth>().posDif = new Vector3(4, 0, -4);
        GameObject safe = Body(Sphere(Place("safe zone", new Vector3(50, 0, -50)), 1f, false));
        safe.tag = "BADTOUCH";
        safe.AddComponent<SafeZone>();

        // pickups, tagged on a child collider, and a crate
        GameObject powerUp = Place("power-up", new Vector3(10, 0, 10));
        powerUp.AddComponent<PowerUpRotater>();
        // The core sits at its parent's world position. The POWERUP tag is on this trigger child,
        // not on the rotating parent.
        Sphere(Place("power-up core", new Vector3(10, 0, 10), powerUp), 1f, true).tag = "POWERUP";
        GameObject bombPickup = Place("bomb pickup", new Vector3(-10, 0, 10));
        bombPickup.AddComponent<BombRotater>();
        Sphere(Place("bomb pickup core", new Vector3(-10, 0, 10), bombPickup), 1f, true).tag = "BOMBPUP";
        // The crate has a trigger collider but no body, so it only meets objects that have one.
        Sphere(Place("crate", new Vector3(10, 0, -10)), 1f, true).AddComponent<Destructable>().destroyedVersion = debris;
    }

    // A coloured enemy: a moving body tagged BADTOUCH with a head that holds the health script.
    static TMove Enemy<TMove, THealth>(string name, Vector3 at) where TMove : Component, new() where THealth : Component, new()
    {
        // The root gets the body, the solid collider and the movement script. The head, a trigger
        // child at the same spot, holds the health script, and the two never report contact with
        // each other because they share one root.
        GameObject root = Body(Sphere(Place(name, at), 1f, false));
        root.tag = "BADTOUCH";
        TMove move = root.AddComponent<TMove>();
        GameObject head = Sphere(Place(name + " head", at, root), 1f, true);
        // dynamic sets these six members by name at run time, so any THealth type used must have
        // all of them, or the first missing one throws.
        dynamic health = head.AddComponent<THealth>();
        health.destroyedVersion = debris;
        health.hitFeedback = flash;
        health.hitFeedbackX = flashX;
        // Both offsets are world ones from at: 3 to the side and 2 above.
        health.duplicationEmitter = Place("duplication emitter", at + new Vector3(3, 0, 0), head);
        health.feedbackEmitter = Place("feedback emitter", at + new Vector3(0, 2, 0), head);
        // Each enemy gets its own copy prefab, with a body, collider and BADTOUCH tag but no head.
        GameObject copy = Body(Sphere(Host.Prefab(name + " copy"), 1f, false));
        copy.tag = "BADTOUCH";
        health.duplicatedVersion = copy;
        return move;
    }

    // A turret fires from ahead of itself and keeps facing the player.
    static void Turret(dynamic shooter)
    {
        GameObject root = shooter.gameObject;
        shooter.Bullet = enemyBullet;
        // The offset is 2 along world z, whatever way the root faces. The emitter then moves with
        // the root as its child.
        shooter.BulletEmitterBaddie = Place("enemy emitter", root.transform.position + Vector3.forward * 2, root);
        shooter.BulletForce = ENEMY_BULLET_FORCE;
        root.AddComponent<LookAtPlayer>();
    }

    static GameObject Bullet<THits>(string name, string tag, bool trigger) where THits : Component, new()
    {
        // Radius 0.25. The trigger flag chooses which contact message the bullet gets.
        GameObject bullet = Body(Sphere(Host.Prefab(name), 0.25f, trigger));
        bullet.tag = tag;
        bullet.AddComponent<THits>();
        return bullet;
    }

    public static GameObject Place(string name, Vector3 at, GameObject parent = null)
    {
        // Callers pass world positions, and the position is set before the parent is given.
        var o = new GameObject(name);
        o.transform.position = at;
        if (parent != null) o.transform.parent = parent.transform;
        return o;
    }

    /// <summary>
    /// Returns o so that the calls can nest.
    /// </summary>
    public static GameObject Sphere(GameObject o, float radius, bool trigger)
    {
        SphereCollider c = o.AddComponent<SphereCollider>();
        c.radius = radius;
        c.isTrigger = trigger;
        return o;
    }

    public static GameObject Body(GameObject o)
    {
        o.AddComponent<Rigidbody>();
        return o;
    }
}
