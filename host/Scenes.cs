using UnityEngine;

/// <summary>
/// The scene table: builds each scene in code, with the components and inspector values that the
/// scripts read, as Unity's editor scenes do. Art and sound are blank placeholders (empty objects and
/// named clips); prefabs are objects kept out of the scene until they are instantiated.
/// </summary>
public static class Scenes {
	public static void Register() {
		Engine.scenes["Title"] = () => {
			new GameObject("Title").AddComponent<Title>();
			new GameObject("Char_select").AddComponent<Char_select>();
			new GameObject("Hiscore").AddComponent<Hiscore>();
			Make<UILabel, Hisc>("Hisc");
		};
		Engine.scenes["Novel_fiona"] = () => {
			Make<UILabel, Novel_fiona>("Novel_fiona");
			Make<Animator, Event_f>("Fiona");
			Make<Animator, Event_h>("Hinokure");
		};
		Engine.scenes["Novel_Hinokure"] = () => {
			Make<UILabel, Novel_Hinokure>("Novel_Hinokure");
			Make<Animator, Event_F>("Fiona");
			Make<Animator, Event_H>("Hinokure");
		};
		Engine.scenes["Goal_Fiona"] = Goal;
		Engine.scenes["Goal_Hinokure"] = Goal;
		Engine.scenes["Endhing"] = () => Make<UILabel, Endhing>("Endhing");
		Engine.scenes["Staff"] = () => new GameObject("Staff").AddComponent<Staff>();
		Engine.scenes["Stage"] = () => {
			StageObjects();
			new GameObject("Start_Pop").AddComponent<Start_Pop>();
		};
		Engine.scenes["tutorial"] = () => {
			StageObjects();
			Make<UILabel, tutorial>("tutorial");
		};
	}

	static void Goal() {
		new GameObject("FaedIn").AddComponent<FaedIn>();
		Make<UILabel, epilogue>("epilogue");
		Make<Animator, Event_e>("Event_e");
	}

	static void StageObjects() {
		var select = new GameObject("Player_Select").AddComponent<Player_Select>();
		select.player_1 = PlayerPrefab("player_1", 30);
		select.player_2 = PlayerPrefab("player_2", 10);

		GameObject kakitubata = Make("Kakitubata", Vector3.zero, "Kakitubata");
		var k = kakitubata.AddComponent<Kakitubata>();
		k._hit = Placeholder("Hit");
		k._sound_0 = new AudioClip("damage");
		kakitubata.AddComponent<CharacterController>();
		kakitubata.AddComponent<Animator>();
		kakitubata.AddComponent<AudioSource>();
		kakitubata.AddComponent<Collider>();

		GameObject camera = Make("Main Camera", new Vector3(0, 10, -10), "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<Lockon>();

		new GameObject("Target").AddComponent<Target>();

		var generator = Make("EnemyGenerator", new Vector3(0, 0, 20), "Untagged").AddComponent<EnemyGenerator>();
		generator.transform.localScale = new Vector3(20, 1, 10);
		generator.pop_enemy0 = EnemyPrefab("Enemy_0", 0, 100, 100, false);
		generator.pop_enemy1 = EnemyPrefab("Enemy_10", 10, 100, 150, false);
		generator.pop_enemy2 = EnemyPrefab("Enemy_20", 20, 100, 200, false);
		generator.pop_enemy3 = EnemyPrefab("Enemy_40", 40, 100, 300, false);
		generator.pop_Interval = 180;
		generator.Start_Poped = 3;
		generator.max_Pop_Count = 6;
		generator.max_break_Count = 20;

		var time = Make("TimeCount", new Vector3(0, 0, 15), "Untagged").AddComponent<TimeCount>();
		time._boss = EnemyPrefab("Boss", 20, 500, 1000, true);

		Make<UISprite, Min_Draw>("Min");
		Make<UISprite, Sec0_Draw>("Sec0");
		Make<UISprite, Sec00_Draw>("Sec00");

		// The goal lies past the x where the camera stops following (Lockon._max, 120).
		Make("Goal", new Vector3(130, 0, 0), "Untagged").AddComponent<Goal>().gameObject.AddComponent<Collider>().radius = 3;
		Make("Destory", new Vector3(0, 0, -40), "Untagged").AddComponent<Destory>().gameObject.AddComponent<Collider>().radius = 5;
	}

	/// <summary>The rifle player or the handgun player: children Head and a bullet spawn in front.</summary>
	static GameObject PlayerPrefab(string name, int damage) {
		GameObject go = Make(name, Vector3.zero, "Player");
		var player = go.AddComponent<Player>();
		go.AddComponent<Animator>();
		go.AddComponent<AudioSource>();
		go.AddComponent<Collider>();
		Make("Head", new Vector3(0, 1.5f, 0), "Untagged").transform.parent = go.transform;
		player._bulletSpawn = Make("BulletSpawn", new Vector3(0, 0.5f, 1.5f), "Untagged");
		player._bulletSpawn.transform.parent = go.transform;
		GameObject bullet = Make("Player_Bullet", Vector3.zero, "Player_Bullet");
		bullet.AddComponent<Damege>()._damege = damage;
		bullet.AddComponent<Collider>();
		player._bullet = Engine.Prefab(bullet);
		player._lockMarkPrefab = Placeholder("LockMark");
		player._hit_0 = Placeholder("Hit");
		player._shot = new AudioClip("shot");
		player._damege = new AudioClip("damage");
		return Engine.Prefab(go);
	}

	/// <summary>An enemy whose attack clips end with the event Attack_End; the boss's also fire Bullet_0 halfway.</summary>
	static GameObject EnemyPrefab(string name, int type, int hp, int score, bool boss) {
		GameObject go = Make(name, Vector3.zero, "Enemy");
		var enemy = go.AddComponent<Enemy>();
		enemy._type = type;
		enemy._hp = hp;
		enemy._score = score;
		enemy._attack = Harm("Attack");
		enemy._bullet = Harm("Enemy_Bullet");
		enemy._hit_0 = Placeholder("Hit");
		enemy._bakuhatu = Placeholder("Explosion");
		GameObject point = new GameObject("Point");
		point.AddComponent<UILabel>();
		point.AddComponent<Point>();
		enemy._point = Engine.Prefab(point);
		enemy._sound_0 = new AudioClip("hit");
		enemy._sound_1 = new AudioClip("explosion");
		var anim = go.AddComponent<Animator>();
		anim.SetDefault("Attack_ID", 255);
		if (boss) anim.AddEvent("Attack_ID", 30, "Bullet_0");
		anim.AddEvent("Attack_ID", 60, "Attack_End");
		go.AddComponent<CharacterController>();
		go.AddComponent<AudioSource>();
		go.AddComponent<Collider>();
		return Engine.Prefab(go);
	}

	/// <summary>An enemy's attack object or bullet, which costs the player time when it meets Kakitubata.</summary>
	static GameObject Harm(string name) {
		GameObject go = Make(name, Vector3.zero, "Enemy_Bullet");
		go.AddComponent<Damege>();
		go.AddComponent<Collider>();
		return Engine.Prefab(go);
	}

	static GameObject Placeholder(string name) { return Engine.Prefab(new GameObject(name)); }

	static GameObject Make(string name, Vector3 position, string tag) {
		var go = new GameObject(name);
		go.tag = tag;
		go.transform.position = position;
		return go;
	}

	/// <summary>An object with a part (a UILabel, UISprite or Animator) and the script that drives it.</summary>
	static void Make<TPart, T>(string name) where TPart : Component where T : Component {
		var go = new GameObject(name);
		go.AddComponent<TPart>();
		go.AddComponent<T>();
	}
}
