/*
 * Drives the Delivery scene, and in ExtrasTests the Level scene, through the host's text commands,
 * then checks the objects, components and log that result. Each test hands Play a script of
 * commands, sometimes wrapped by ToLevel with a level name, and may slip in Actions that run
 * between commands. Afterwards it reads objects through Obj, Get and Engine.Objects. The names it
 * uses are the ones Scenes gives, such as Parkings[5] for the sixth parking and car0/car0 for a
 * car's cargo.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DeliveryTests : GameTest
{
	static bool Active(string name) { return Obj(name).activeInHierarchy; }

	/// <summary>
	/// The cargo is created after its car and has the car's name, so Last finds the cargo while it
	/// exists and the car itself once the cargo is gone.
	/// </summary>
	static GameObject Cargo(string car) { return Engine.Objects.Last(go => go.name == car); }

	[Fact]
	public void The_argument_picks_the_first_parking_and_late_levels_start_at_the_player_position()
	{
		Play(ToLevel("Delivery 3"));
		Assert.True(Active("Parkings[5]") && Active("Civilians[5]"));
		Assert.Equal(1, Engine.Objects.Count(go => go.name.StartsWith("Parkings[") && go.activeSelf));
		// Delivery 3 leaves the car at the origin, while Delivery 9 moves it onto PlayerPos at
		// (50, 0, -50).
		Assert.Equal(new Vector3(0, 0, 0), Obj("car0").transform.position);
		Play(ToLevel("Delivery 9"));
		Assert.True(Active("Parkings[8]"));
		Assert.Equal(Obj("PlayerPos").transform.position, Obj("car0").transform.position);
	}

	[Fact]
	public void A_parking_takes_the_cargo_and_opens_the_next_one()
	{
		Play(ToLevel("Delivery 3", "touch car0 Parkings[5]"));
		Assert.True(Get<AudioSource>("audio").isPlaying);
		Assert.Equal(RigidbodyConstraints.FreezeAll, Get<Rigidbody>("car0").constraints);
		Assert.Equal(RigidbodyConstraints.FreezeAll, Get<Rigidbody>("trailer").constraints);
		Assert.Equal(Obj("pos").transform.position, Cargo("car0").transform.position);
		Assert.True(Cargo("car0").GetComponent<GoodsEnabled>().enabled);
		Assert.True(Active("cross"));
		// Both the used parking and its Item child end switched off.
		Assert.False(Active("Parkings[5]") || Obj("Parkings[5]").transform.Cast<Transform>().Single().gameObject.activeSelf);
		Assert.True(Active("Parkings[6]") && Active("Civilians[6]"));
		Assert.False(Get<AudioSource>("Wrongaudio").isPlaying);
	}

	[Fact]
	public void A_parking_without_the_cargo_plays_the_wrong_sound_and_releases_the_vehicle()
	{
		Play(ToLevel("Delivery 1", "touch car0/car0 Terrain", "touch car0 Parkings[0]"));
		Assert.Contains("You Don't have item for sell", Log);
		Assert.True(Get<AudioSource>("Wrongaudio").isPlaying);
		Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("car0").constraints);
		Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("trailer").constraints);
		Assert.True(Active("Parkings[1]"));
	}

	[Fact]
	public void The_route_wraps_after_the_last_parking()
	{
		// Parkings[11] is the last of twelve, so the next one opened is Parkings[0].
		Play(ToLevel("Delivery 12", "touch car0 Parkings[11]"));
		Assert.True(Active("Parkings[0]") && Active("Civilians[0]"));
		Assert.False(Active("Parkings[11]"));
	}

	[Fact]
	public void Only_delivered_cargo_moves_when_clicked_and_travels_to_its_target()
	{
		// Without a delivery the cargo stays at the origin and solid; after one it starts at pos
		// (0, 1, -5), and at speed 5 it covers the 15 units to target (0, 1, 10) in 3 seconds, or
		// 150 frames.
		Play(ToLevel("Delivery 1", "mouse car0/car0", "wait 1"));
		Assert.Equal(new Vector3(0, 0, 0), Cargo("car0").transform.position);
		Assert.False(Cargo("car0").GetComponent<BoxCollider>().isTrigger);
		Play(ToLevel("Delivery 1", "touch car0 Parkings[0]", "mouse car0/car0", "wait 3"));
		Assert.Equal(Obj("target").transform.position, Cargo("car0").transform.position);
		Assert.True(Cargo("car0").GetComponent<BoxCollider>().isTrigger);
	}

	[Fact]
	public void Cargo_touching_the_terrain_is_lost_and_releases_the_selected_car()
	{
		// Marks car1 as owned under its saved key, so that nextteam and play select it instead of
		// car0.
		PlayerPrefs.SetInt("car1", 1);
		Play("click playbtn", "click nextteam", "click play", "click Delivery 1", "touch car1 Parkings[0]", "touch car1/car1 Terrain");
		Assert.False(Obj("car0").activeSelf);
		Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("car1").constraints);
		Assert.True(Active("Warning"));
		Assert.Equal("Drop Some Items.", Get<Text>("ItemInfo").text);
		Assert.Equal(Obj("car1"), Cargo("car1"));
	}

	[Fact]
	public void The_warning_hides_itself_after_two_seconds()
	{
		// 1.9 seconds is 95 frames and the warning is still up; 2 seconds is 100 frames and it is
		// gone.
		Play(ToLevel("Delivery 1", "touch car0/car0 Terrain", "wait 1.9"));
		Assert.True(Active("Warning"));
		Play(ToLevel("Delivery 1", "touch car0/car0 Terrain", "wait 2"));
		Assert.False(Active("Warning"));
	}

	[Fact]
	public void A_car_is_owned_by_its_saved_name_and_priced_by_its_name()
	{
		isItemPurchased police2 = null, police6 = null, other = null;
		// The Action runs after Delivery 1 has loaded and adds three more owned-item objects; the
		// final one-frame wait lets them start before the prices are read.
		Play("click playbtn", "click nextteam", "click buy", "click watchVideo", "click play", "click Delivery 1", (Action)(() =>
		{
			police2 = new GameObject("Police_2").AddComponent<isItemPurchased>();
			police6 = new GameObject("Police_6").AddComponent<isItemPurchased>();
			other = new GameObject("Police_7").AddComponent<isItemPurchased>();
			police2.price = police6.price = other.price = 500;
		}), "wait 0.02");
		Assert.True(Get<isItemPurchased>("car1").isItemBuy);
		Assert.False(Get<isItemPurchased>("car0").isItemBuy);
		Assert.Equal(0, police2.price);
		Assert.Equal(100000, police6.price);
		Assert.Equal(500, other.price);
	}
}

public class ExtrasTests : GameTest
{
	[Fact]
	public void The_swarm_turns_at_its_speed()
	{
		float start = 0;
		Play(ToLevel("Level 1", (Action)(() => start = Obj("SwarmCenter").transform.eulerAngles.y), "wait 1"));
		// Adding 360 before the modulo keeps the turn positive across the wrap at 360 degrees; one
		// second at speed 30 should give 30 degrees, to two decimals.
		Assert.Equal(30, (Obj("SwarmCenter").transform.eulerAngles.y - start + 360) % 360, 2);
	}

	[Fact]
	public void A_click_on_the_ground_places_a_minimap_item_and_H_plays_the_hit_effect()
	{
		Play(ToLevel("Level 1", "fire 410 260", "fire 0 0", "key H"));
		var item = Obj("MiniMap").transform.Cast<Transform>().Single();
		Assert.Equal("Item[Button](Clone)", item.name);
		Assert.Equal(new Vector3(10, 0, 20), item.position);
		Assert.Contains("MiniMap hit effect", Log);
	}

	[Fact]
	public void The_bot_walks_to_random_ground_points_one_after_another()
	{
		Play(ToLevel("Level 1"));
		var agent = Get<NavMeshAgent>("bot");
		var first = agent.destination;
		Assert.True(agent.hasPath);
		Assert.Equal(0, first.y);
		// The first destination lies on the ground plane within 50 units of the origin.
		Assert.True(Math.Sqrt(first.x * first.x + first.z * first.z) <= 50);
		int frames = 0;
		while (agent.hasPath && frames++ < 400) Engine.Frame(0.02f);
		Assert.Equal(first, agent.transform.position);
		// One more frame, and the bot has picked a new destination different from the first.
		Engine.Frame(0.02f);
		Assert.True(agent.hasPath);
		Assert.NotEqual(first, agent.destination);
	}
}
