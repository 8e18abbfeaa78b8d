using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the host's scene table as the runner does.</summary>
static class Play {
	static Play() { Scenes.Register(); }

	/// <summary>Builds the scene afresh and runs its first frame.</summary>
	public static void Start(string scene, int type = 0) {
		Char_select._type = type;
		Engine.Start(scene);
		Engine.Frame();
	}

	/// <summary>The stage after its Start button.</summary>
	public static void Stage(int type = 0) {
		Start("Stage", type);
		Click("Start");
	}

	public static void Click(string text) {
		Assert.Contains(text, Engine.buttons);
		Engine.Click(text);
		Engine.Frame();
	}

	public static void Press(string button) {
		Engine.Press(button);
		Engine.Frame();
	}

	/// <summary>Runs frames until the condition holds, at most the given count.</summary>
	public static void Until(Func<bool> done, int frames) {
		for (int i = 0; i < frames && !done(); i++) Engine.Frame();
		Assert.True(done());
	}

	/// <summary>Reads a dialogue to its end, pressing Fire1 at each wait.</summary>
	public static void Read(string scene) {
		for (int i = 0; i < 200 && Application.loadedLevelName == scene; i++) {
			Engine.Frames(59);
			Press("Fire1");
		}
	}

	public static GameObject Find(string name) { return Engine.objects.First(o => o.name == name); }

	public static string Label(string name) { return Find(name).GetComponent<UILabel>().text; }

	public static string Sprite(string name) { return Find(name).GetComponent<UISprite>().spriteName; }

	public static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

	public static int Count(string name) { return Engine.objects.Count(o => o.name == name); }

	public static int Logged(string line) { return Engine.log.Count(l => l == line); }

	public static EnemyGenerator Generator { get { return Find("EnemyGenerator").GetComponent<EnemyGenerator>(); } }

	/// <summary>Takes the generator and its enemies away, then places one enemy from the generator's prefab.</summary>
	public static Enemy Enemy(Func<EnemyGenerator, GameObject> prefab, Vector3 position) {
		EnemyGenerator generator = Generator;
		foreach (GameObject e in Tagged("Enemy")) UnityEngine.Object.Destroy(e);
		UnityEngine.Object.Destroy(generator.gameObject);
		generator.MyList.Clear();
		var enemy = ((GameObject)UnityEngine.Object.Instantiate(prefab(generator), position, Quaternion.identity)).GetComponent<Enemy>();
		enemy.My_List = generator.MyList;
		generator.MyList.Add(enemy.gameObject);
		Engine.Frame();
		return enemy;
	}

	public static Vector3 Position(string tag) { return Tagged(tag)[0].transform.position; }
}
