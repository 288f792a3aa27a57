/*
 * Tests tower skills and buffs in the gameplay scene built by Combat.Build(0): a single burn on
 * one target, area burning, the enhancer's buff and link, clearing positive buffs, and a turret
 * that stops while paused. The last test uses BuffsHolder directly, with no scene, to trace how
 * stacking and expiry work.
 */
using System.Linq;
using Gameplay;
using UnityEngine;
using Xunit;
using static Combat;
using static Play;

public class GameplaySkillTests
{
    /// <summary>
    /// Vector3 == in the stub means a squared distance below 1e-10, so only effects sitting exactly
    /// on the enemy count. FindObjectsOfType skips inactive objects by default, so pooled or hidden
    /// effects are left out.
    /// </summary>
    static int Burns(string enemy) => Object.FindObjectsOfType<EffectBurningController>()
        .Count(e => e.transform.position == Go(enemy).transform.position);

    [Fact]
    public void Tower5BurnsItsTargetOnceAtATime()
    {
        Build(0);
        Wait(1.3f);
        var fire = Get<EnemyModel>("Fire1");
        float health = fire.Health;
        Assert.NotNull(fire.BuffsHolder.GetBuff("Burning"));
        Wait(1.5f);
        // After 2.8 s in total there is still exactly one burning effect on Fire1. A repeated hit
        // must not add a second effect.
        Assert.Equal(1, Burns("Fire1"));
        Assert.True(fire.Health < health);
    }

    [Fact]
    public void Tower7BurnsEveryEnemyInItsArea()
    {
        Build(0);
        Wait(2.2f);
        var area = Get<EnemyModel>("Area2");
        // The area burn gives Area2 a Burning buff of value 5, and its health falls below 400.
        Assert.Equal(5, area.BuffsHolder.GetBuff("Burning").value);
        Assert.True(area.Health < 400);
        Assert.True(Burns("Area2") > 0);
    }

    [Fact]
    public void EnhancerBuffsNeighboursAndLinksAttackers()
    {
        Build(0);
        Send("Enhancer", "AddBuff");
        var ally = Get<TowerModel>("Ally2");
        Assert.Equal(20, ally.BuffsHolder.GetBuff("Damage").value);
        Assert.Equal("Enhancer", ally.connectedEnhancerTower.name);
        var link = Get<AnimationController>("Link2");
        Assert.Same(ally.gameObject, link.target);
        Assert.True(link.gameObject.activeSelf);
        // The link's x scale must be 2.4, to 3 decimals. The test does not derive this value; it
        // only checks it.
        Assert.Equal(2.4f, link.transform.localScale.x, 3);
        var skill = Get<TowerSkillAddBuffToNeighbors>("Enhancer");
        // OnAppear followed by OnReturnPool must hide the link and clear its target.
        skill.OnAppear();
        skill.OnReturnPool();
        Assert.False(link.gameObject.activeSelf);
        Assert.Null(link.target);
    }

    [Fact]
    public void ClearBuffRemovesOnlyPositiveBuffs()
    {
        Build(0);
        Wait(1.2f);
        var enemy = Get<EnemyModel>("Shielded");
        Assert.Null(enemy.BuffsHolder.GetBuff("Shield"));
        // Shield is removed while Slow survives, so clearing takes away only the positive buffs.
        Assert.NotNull(enemy.BuffsHolder.GetBuff("Slow"));
    }

    [Fact]
    public void TurretTurnsWhileOnAndNotPaused()
    {
        Build(0);
        Send("Turret", "EnableTurring");
        Wait(0.1f);
        float angle = Go("Gun").transform.eulerAngles.z;
        // The gun has turned 12 degrees after 0.1 s. The next 0.1 s wait, taken while paused, must
        // leave the angle unchanged.
        Assert.Equal(12, angle, 3);
        GameData.Instance.IsPause = true;
        Wait(0.1f);
        Assert.Equal(angle, Go("Gun").transform.eulerAngles.z);
    }

    [Fact]
    public void BuffsCombineByStackLogicAndExpire()
    {
        var holder = new BuffsHolder();
        holder.AddBuff("a", new Buff(true, 5, 2), BuffStackLogic.ChooseMax, BuffStackLogic.ChooseMin);
        holder.AddBuff("a", new Buff(true, 3, 4), BuffStackLogic.ChooseMax, BuffStackLogic.ChooseMin);
        holder.AddBuff("b", new Buff(false, 1, 9), BuffStackLogic.ChooseMin, BuffStackLogic.ChooseMax);
        // Trace for "a": the values 5 and 3 give max 5, and the durations 2 and 4 give min 2. This
        // matches value logic ChooseMax and duration logic ChooseMin.
        Assert.Equal(5, holder.GetBuff("a").value);
        Assert.Equal(2, holder.GetBuff("a").duration);
        holder.Tick(2);
        // Tick(2) uses up the whole duration of 2, so a buff expires once its time is fully used.
        Assert.Null(holder.GetBuff("a"));
        holder.RemoveBuffs(true);
        // "b" was added with false, so RemoveBuffs(true) keeps it and only RemoveBuffs(false)
        // removes it.
        Assert.NotNull(holder.GetBuff("b"));
        holder.RemoveBuffs(false);
        Assert.Null(holder.GetBuff("b"));
    }
}
