// The host's part of the levels: which objects, scripts, prefabs and blank placeholder art each
// level has, built from code as the engine would load it from a scene.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Levels
{
    /// <summary>Registers every level's builder with the engine.</summary>
    public static void Register()
    {
        // The keys are the names passed to Engine.LoadLevel, as "title" is by Program.Start;
        // "game" and "station" both start from the shared Globals, while "title" and "grave" build
        // their own camera and screen without them.
        Engine.levels["title"] = Title;
        Engine.levels["game"] = Game;
        Engine.levels["station"] = Station;
        Engine.levels["grave"] = Grave;
    }

    /// <summary>Gives every unset art, sound and skin field of a script a blank placeholder named after the field.</summary>
    public static T Art<T>(T script) where T : Component
    {
        // Only public instance fields are read, and the type test is exact, so arrays such as
        // Texture2D[] and fields of other types stay as they are; that is why callers fill sprite
        // arrays with Textures themselves.
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Fields set before the call keep their values, so a caller can assign some fields
            // first and let Art fill the rest; a second Art call on the same script changes
            // nothing.
            if (f.GetValue(script) != null) continue;
            // A null Texture2D field named sky would get a Texture2D named "sky"; sounds,
            // materials and skins are named the same way.
            if (f.FieldType == typeof(Texture2D)) f.SetValue(script, new Texture2D(f.Name));
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip(f.Name, 1));
            else if (f.FieldType == typeof(Material)) f.SetValue(script, new Material(f.Name));
            else if (f.FieldType == typeof(GUISkin)) f.SetValue(script, new GUISkin { name = f.Name });
        }
        // Returning the script lets a caller chain on it, as Grave does with maincam.
        return script;
    }

    /// <summary>A list of placeholder textures named after their field and index.</summary>
    public static Texture2D[] Textures(string name, int count)
    {
        // With name "sprites" and count 3 this yields sprites_0, sprites_1 and sprites_2; a count
        // of 0 gives an empty array.
        var list = new Texture2D[count];
        for (int i = 0; i < count; i++) list[i] = new Texture2D(name + "_" + i);
        return list;
    }

    static Camera MainCamera()
    {
        // Each level that calls this makes a fresh camera object carrying the MainCamera tag; the
        // caller adds its level's scripts to the returned camera's object.
        var cam = new GameObject("Main Camera") { tag = "MainCamera" };
        return cam.AddComponent<Camera>();
    }

    static void Title()
    {
        Camera cam = MainCamera();
        // The title screen script lives on the camera object and is handed its camera directly
        // through maincam.
        var title = cam.gameObject.AddComponent<TITLE_SCREEN>();
        title.maincam = cam;
        // Art does not touch arrays, so the four character textures are built here before Art
        // fills the single-asset fields.
        title.sprites_characters = Textures("sprites_characters", 4);
        Art(title);

        var music = new GameObject("GLOBAL_MUSIC");
        music.AddComponent<AudioSource>();
        music.AddComponent<GLOBAL_MUSIC>().song = new[] { new AudioClip("song_0", 120), new AudioClip("song_1", 150), new AudioClip("song_2", 90) };

        new GameObject("KONG_API").AddComponent<KONG_API>();
    }

    /// <summary>The objects of every playing level: the game's data, its HUD and the tutorial.</summary>
    static void Globals()
    {
        // The camera with SCRIPT_camera comes first, then GLOBAL_VARS, the HUD with its 220
        // placeholder sprites, and GLOBAL_PLOT, each on its own object.
        MainCamera().gameObject.AddComponent<SCRIPT_camera>();
        new GameObject("GLOBAL_VARS").AddComponent<GLOBAL_VARS>();
        var gui = new GameObject("GLOBAL_GUI").AddComponent<GLOBAL_GUI>();
        gui.sprites = Textures("sprites", 220);
        Art(gui);
        Art(new GameObject("GLOBAL_PLOT").AddComponent<GLOBAL_PLOT>());
    }

    static void Game()
    {
        Globals();
        // One Prefabs serves the whole level, so its cache of named prefabs is shared by all the
        // ships, drones and stations built below: every script field named bullet_0 gets the same
        // prefab.
        var prefabs = new Prefabs();
        var gen = new GameObject("GENERATOR").AddComponent<GENERATOR>();
        // The counts only set the array lengths; GENERATOR picks from these arrays by an id modulo
        // their length, so with 33 ship prefabs an id of 35 uses player_ship_2.
        gen.ship_prefabs = prefabs.Many("player_ship", 33, prefabs.PlayerShip);
        gen.npc_prefabs = prefabs.Many("npc_ship", 6, prefabs.NpcShip);
        gen.pirate_prefabs = prefabs.Many("pirate_ship", 17, prefabs.PirateShip);
        gen.hideout_prefab = prefabs.Hideout("pirate_hideout");
        // Stations reuse the planet body with the STATION tag and a radius of 6, named station_0
        // to station_2.
        gen.station_prefabs = prefabs.Many("station", 3, n => prefabs.Body(n, "STATION", 6));
        gen.planet_prefab = prefabs.Body("planet", "PLANET", 10);
        gen.asteroid_prefab = prefabs.Make("asteroid", "ASTEROID", 2, typeof(SCRIPT_asteroid));
        gen.warpgate_prefab = prefabs.Make("warpgate", "WARPGATE", 6, typeof(SCRIPT_warpgate));
        // A radius of 0 means Setup adds no collider, as for the dust, the level-up effect and the
        // galaxy stars.
        gen.dust_prefab = prefabs.Make("dust_cloud", "DUST", 0, typeof(SCRIPT_dust_cloud));
        // Taken through Get, so the generator's crate is the same cached prefab that any script
        // field named crate_0 receives.
        gen.crate_prefab = prefabs.Get("crate_0");
        gen.lvl_up_prefab = prefabs.Make("lvl_up_fx", "Untagged", 0, typeof(SCRIPT_lvl_up_fx));
        gen.galaxy_star_prefab = prefabs.Make("galaxy_star", "MAP", 0, typeof(SCRIPT_galaxy_map));
    }

    static void Station()
    {
        // The station level has only the shared objects: no generator and no prefabs.
        Globals();
    }

    static void Grave()
    {
        Camera cam = MainCamera();
        cam.gameObject.AddComponent<SCRIPT_GRAVE_CAM>();
        // Art returns the GRAVE_SCREEN it filled, so maincam is set on it in the same line; Art
        // leaves Camera fields alone, so this order changes nothing.
        Art(cam.gameObject.AddComponent<GRAVE_SCREEN>()).maincam = cam;
    }

    /// <summary>
    /// The prefabs: inactive templates with their scripts, tags, colliders, child parts (lasers,
    /// shields, engine effects) and the other prefabs that their fields name.
    /// </summary>
    class Prefabs
    {
        /// <summary>
        /// The cache is filled only by Get and keyed by field name; prefabs made through Make or
        /// Many directly are not stored here.
        /// </summary>
        readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
        /// <summary>
        /// Fill skips fields with these names, so they get neither a child part nor a prefab and
        /// stay null on the template.
        /// </summary>
        static readonly HashSet<string> Runtime = new HashSet<string> { "target", "homeship", "PLAYER_ship", "asteroid", "warpgate_target" };

        public GameObject[] Many(string name, int count, Func<string, GameObject> make)
        {
            var list = new GameObject[count];
            // Each item is built under its own name, for instance player_ship_0 to player_ship_32
            // for a count of 33.
            for (int i = 0; i < count; i++) list[i] = make(name + "_" + i);
            return list;
        }

        /// <summary>A prefab with its scripts; its fields get placeholder art, child parts and prefabs.</summary>
        public GameObject Make(string name, string tag, float radius, params Type[] scripts) => Engine.Prefab(name, g => Setup(g, tag, radius, scripts));

        void Setup(GameObject g, string tag, float radius, params Type[] scripts)
        {
            g.tag = tag;
            // Every prefab built through Setup gets a Renderer and an AudioSource, whatever its
            // scripts are.
            g.AddComponent<Renderer>();
            g.AddComponent<AudioSource>();
            // Only a positive radius adds a collider, sized to that radius; 0 leaves the prefab
            // without one.
            if (radius > 0) g.AddComponent<Collider>().radius = radius;
            // Scripts are added and filled one at a time in the order given, so a hideout has
            // SCRIPT_pirate_ship filled before SCRIPT_den is added.
            foreach (Type t in scripts) Fill(g, g.AddComponent(t));
        }

        /// <summary>A prefab by the name that scripts' fields give it (explosions, crates, bullets, missiles, bombs).</summary>
        public GameObject Get(string field)
        {
            // A name asked for again returns the first prefab built for it, so Fill's repeated
            // lookups from many scripts do not build duplicates.
            if (made.TryGetValue(field, out GameObject prefab)) return prefab;
            switch (field)
            {
                case "crate_0": prefab = Make(field, "CRATE", 1, typeof(SCRIPT_crate)); break;
                case "small_explosion_0": case "small_explosion_1": case "small_explosion_2": prefab = Make(field, "Untagged", 0, typeof(SCRIPT_explosion)); break;
                // Missiles and bullets get a Rigidbody through Mover after Make has set them up.
                case "missile_0": case "missile_1": prefab = Mover(Make(field, "MISSILE", 1, typeof(SCRIPT_missile_0))); break;
                case "bullet_0": case "bullet_1": prefab = Mover(Make(field, "BULLET", 1, typeof(SCRIPT_bullet_0))); break;
                case "emp_bomb": prefab = Make(field, "EMP", 20, typeof(SCRIPT_emp_bomb)); break;
                case "magweb_bomb": prefab = Make(field, "MAGWEB", 20, typeof(SCRIPT_magweb)); break;
                case "nuke": prefab = Make(field, "NUKE", 30, typeof(SCRIPT_nuke)); break;
                case "cloak": prefab = Make(field, "Untagged", 0, typeof(SCRIPT_cloak)); break;
                // Built without Setup: the map line has no Renderer, AudioSource, collider,
                // placeholder art or filled fields, only its LineRenderer, which is handed to
                // SCRIPT_galaxy_lines.
                case "map_line": prefab = Engine.Prefab(field, g => { g.tag = "MAP"; var line = g.AddComponent<LineRenderer>(); g.AddComponent<SCRIPT_galaxy_lines>().lineRenderer = line; }); break;
                case "player_mining_laser_0": prefab = Make(field, "Untagged", 0, typeof(SCRIPT_player_mining_laser_0)); break;
                case "player_laser_0": prefab = Make(field, "Untagged", 0, typeof(SCRIPT_player_laser_0)); break;
                case "projectile_0": prefab = Make(field, "Untagged", 0, typeof(SCRIPT_projectile_0)); break;
                case "launcher_0": prefab = Make(field, "Untagged", 0, typeof(SCRIPT_launcher_0)); break;
                case "autogun_drone": prefab = Drone(field, typeof(SCRIPT_autogun), typeof(SCRIPT_autogun_laser)); break;
                case "heavy_drone": prefab = Drone(field, typeof(SCRIPT_heavy_drone), typeof(SCRIPT_heavy_drone_laser)); break;
                case "mining_drone": prefab = Drone(field, typeof(SCRIPT_mining_drone), typeof(SCRIPT_mining_drone_laser)); break;
                // Any name not listed falls through to a one-second particle effect, so an
                // unexpected field name still gets a prefab rather than null.
                default: prefab = Effect(field); break; // sparks, smoke, burning ship
            }
            // The prefab is stored only after it has been built, and the stored value is returned.
            return made[field] = prefab;
        }

        /// <summary>A short-lived effect: its particles end it after a second.</summary>
        static GameObject Effect(string name) =>
            Engine.Prefab(name, g => { g.AddComponent<Renderer>(); var p = g.AddComponent<ParticleSystem>(); p.autodestruct = true; p.duration = 1; });

        /// <summary>
        /// Adds the Rigidbody to an already built prefab and returns it for chaining.
        /// </summary>
        static GameObject Mover(GameObject prefab) { prefab.AddComponent<Rigidbody>(); return prefab; }

        /// <summary>Fills a script's fields: placeholder art, a child object a part, the prefabs its fields name.</summary>
        T Fill<T>(GameObject g, T script) where T : Component
        {
            // Art runs first, so texture, sound, material and skin fields are already set and the
            // loop below passes over them as non-null.
            Art(script);
            foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.GetValue(script) != null || Runtime.Contains(f.Name)) continue;
                Type t = f.FieldType;
                // A field of one of these five component types gets a child object named after the
                // field, holding that component; a GameObject field named shield_sphere becomes a
                // child with only a Renderer, and any other GameObject field is looked up through
                // Get by its own name, so a field named nuke gets the nuke prefab with tag NUKE
                // and radius 30.
                if (t == typeof(ParticleSystem) || t == typeof(LensFlare) || t == typeof(TrailRenderer) || t == typeof(LineRenderer) || t == typeof(Light))
                    f.SetValue(script, Part(g, f.Name, t));
                else if (t == typeof(GameObject))
                    f.SetValue(script, f.Name == "shield_sphere" ? Part(g, f.Name, typeof(Renderer)).gameObject : Get(f.Name));
            }
            return script;
        }

        static Component Part(GameObject parent, string name, Type type)
        {
            var part = new GameObject(name);
            part.transform.parent = parent.transform;
            // A Renderer is added first unless the requested type is Renderer or derives from it,
            // so a Light part holds a Renderer and a Light, while shield_sphere gets a single
            // Renderer.
            if (type != typeof(Renderer) && !typeof(Renderer).IsAssignableFrom(type)) part.AddComponent<Renderer>();
            return part.AddComponent(type);
        }

        /// <summary>
        /// Ships are tagged by kind, with radius 2 and a Rigidbody; the player and NPC ships carry
        /// one script each.
        /// </summary>
        GameObject Ship(string name, string tag, Type script) => Mover(Make(name, tag, 2, script));
        public GameObject PlayerShip(string name) => Ship(name, "PLAYER", typeof(SCRIPT_ship));
        public GameObject NpcShip(string name) => Ship(name, "NPC", typeof(SCRIPT_npc_ship));
        /// <summary>
        /// Pirate ships get a child laser named after the ship, such as pirate_ship_4_laser with
        /// SCRIPT_pirate_laser_0, and their Rigidbody is added after Engine.Prefab has run the
        /// setup.
        /// </summary>
        public GameObject PirateShip(string name) => Pirate(name, typeof(SCRIPT_pirate_ship));
        /// <summary>
        /// A hideout is a pirate with SCRIPT_den added after SCRIPT_pirate_ship, tagged PIRATE like
        /// the rest.
        /// </summary>
        public GameObject Hideout(string name) => Pirate(name, typeof(SCRIPT_pirate_ship), typeof(SCRIPT_den));
        GameObject Pirate(string name, params Type[] scripts) =>
            Mover(Engine.Prefab(name, g => { Setup(g, "PIRATE", 2, scripts); Child(g, name + "_laser", typeof(SCRIPT_pirate_laser_0)); }));

        /// <summary>A child object with its script, as a laser under its ship or drone.</summary>
        void Child(GameObject parent, string name, Type script)
        {
            // The child gets a Renderer and its script, and Fill is passed the child, so the
            // script's own part fields become children of the laser, not of the ship.
            var child = new GameObject(name);
            child.transform.parent = parent.transform;
            child.AddComponent<Renderer>();
            Fill(child, child.AddComponent(script));
        }

        /// <summary>An orbiting, clickable body: planets, and stations (their PLANET_type is "Station").</summary>
        public GameObject Body(string name, string tag, float radius) => Make(name, tag, radius, typeof(SCRIPT_planet));

        /// <summary>A drone with its laser as a child object.</summary>
        GameObject Drone(string name, Type drone, Type laser) =>
            Mover(Engine.Prefab(name, g => { Setup(g, "DRONE", 1, drone); Child(g, name + "_laser", laser); }));
    }
}
