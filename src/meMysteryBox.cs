/*
 * A mystery box prop. ChooseRandomReward picks a weighted helmet, and
 * IncreaseCounterAndRewardPlayer has the player award it from the third call on.
 */
using UnityEngine;

public class meMysteryBox : meProps
{
    public  cs_StoreHelmetController.Helmets helmetAsReward;
    public string vfxName;

    public override void OnEnable()
    {
        base.OnEnable();
        // When propsTypeIs is mysteryBox, base OnEnable returns before it resets the counter, so
        // the reset is done here.
        counterToExplode = 0;
    }

    public void ChooseRandomReward()
    {
        // The roll is 0 to 99: Melon 30%, Cricket 30%, Tactical 20%, Techno 10%, Yamraj 10%; a
        // roll of 65 gives Tactical.
        int chance = Random.Range(0, 100);

        if (chance < 30)
        {
            helmetAsReward = cs_StoreHelmetController.Helmets.Melon;
        }
        else if (chance >= 30 && chance < 60)
        {
            helmetAsReward = cs_StoreHelmetController.Helmets.Cricket;
        }
        else if (chance >= 60 && chance < 80)
        {
            helmetAsReward = cs_StoreHelmetController.Helmets.Tactical;
        }
        else if (chance >= 80 && chance < 90)
        {
            helmetAsReward = cs_StoreHelmetController.Helmets.Techno;
        }
        else if (chance >= 90)
        {
            helmetAsReward = cs_StoreHelmetController.Helmets.Yamraj;
        }
    }

    public void IncreaseCounterAndRewardPlayer()
    {
        counterToExplode++;

        if (counterToExplode > 2)
        {
            meObjectsPoolingManager.instance.player.GetAwardByMysteryBox(this.transform);
        }

    }

}
