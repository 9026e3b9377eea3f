/*
 * Plays scenes built by Program and checks the results: a level-90 start where timed hits take
 * lives until the result reads Raty, then shots at the titan and the crate followed by heals.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	static T Find<T>() => Engine.objects.Find(o => o.GetComponent<T>() != null).GetComponent<T>();

	[Fact]
	public void StartThenHits()
	{
		var s = Program.Scene(90);
		Program.Play(1);
		Assert.Equal((110f, 100, "Player"), (s.force, s.dif, s.pos.tag));
		// A hit while the shooter is disabled must cost nothing: the loop then expects lives 2, 1
		// and 0 from the starting 3.
		s.enabled = false;
		EventManager.TriggerEvent("hit");
		s.enabled = true;
		for (int i = 3; i-- > 0;)
		{
			Program.Play(2);
			EventManager.TriggerEvent("hit");
			Assert.Equal((i, false), (s.life, s.gg.hearts[i].active));
		}
		Assert.Equal(("Raty", 0f), (easy.me.result.text, Find<FadeText>().txt.alpha));
	}

	[Fact]
	public void Shots()
	{
		var s = Program.Scene(0);
		Program.Shoot(s, 0);
		var titan = Find<RootMotion.Dynamics.PuppetMaster>();
		Assert.Equal((0f, true), (titan.pinWeight, easy.me.score is >= 145 and <= 322));
		Program.Play(1);
		Find<MonsterTitanBoss>().Balance = true;
		Program.Shoot(s, 0);
		Program.Shoot(s, 3);
		var healed = s.life;
		EventManager.TriggerEvent("heal");
		EventManager.TriggerEvent("heal");
		Assert.Equal((1f, 4, 5), (titan.pinWeight, healed, s.life));
	}
}
