using System;
using GTA;
using GTA.Native;
using GTA.Math;
using System.Windows.Forms;

public class Skyrim_Shout : Script
{
    // set variables
    ScriptSettings config;
    Keys shout;
    Keys increase;
    Keys decrease;
    int shout_strength;
    int shout_radius;
    Ped player => Game.Player.Character;

    public Skyrim_Shout()
    {
        // KeyUp fires once per release, so holding a key does not repeat the step or the shout.
        KeyUp += OnKeyUp;
        Interval = 10;

        // Load config
        config = ScriptSettings.Load("scripts\\SkyrimShout.ini");

        // Loading key value pairs
        shout_strength = config.GetValue<int>("Options", "ShoutStrength", 100);
        shout_radius = config.GetValue<int>("Options", "ShoutRadius", 100);

        // Loading controls
        shout = config.GetValue<Keys>("Options", "Shout", Keys.Delete);
        increase = config.GetValue<Keys>("Options", "IncreasePower", Keys.F6);
        decrease = config.GetValue<Keys>("Options", "DecreasePower", Keys.F5);
    }

    void OnKeyUp(object sender, KeyEventArgs e)
    {
        // adjust power of shout
        if (e.KeyCode == increase)
        {

            // 2000 is max strength becuase its fun ;)
            if (shout_strength < 2000)
            {
                shout_strength++;

                UI.ShowSubtitle("Shout Strength is now " + shout_strength.ToString());
            }
            else
            {
                shout_strength = 2000;

                UI.ShowSubtitle("Maximum Strength!");
            }
        }

        if (e.KeyCode == decrease)
        {
            if (shout_strength > 5)
            {
                shout_strength--;

                UI.ShowSubtitle("Shout Strength is now " + shout_strength.ToString());
            }
            else
            {
                // min grav strength is 5
                shout_strength = 5;

                UI.ShowSubtitle("Minimum strength!");
            }
        }

        // time to shout
        if (e.KeyCode == shout)
        {
            new System.Media.SoundPlayer(SkyrimShout.Resource.fus_roh_dah).Play();
            // Play returns at once, so the sound keeps going during this one-second Wait and the
            // push lands after the shout has started.
            Wait(1000);
            // get a nearby ped
            foreach (Ped p in World.GetNearbyPeds(player, shout_radius))
            {
                this.shoutPed(player, p);
            }


            // or a veh
            foreach (Vehicle v in World.GetNearbyVehicles(player, shout_radius))
            {
                this.shoutVeh(player, v);
            }

        }
    }

    void shoutPed(Ped player, Ped ped)
    {
        // alls i can do to give the effect of ragdoll
        Function.Call(Hash.SET_PED_TO_RAGDOLL, ped, 8000, 8000, 0, 1, 1, 1);


        // give the appearance of recoil from force of shout

        ped.Velocity.Equals(shout_strength);

        // ForwardVector has unit length, so shout_strength alone sets the size of the push.
        ped.ApplyForce(player.ForwardVector * shout_strength);

    }

    void shoutVeh(Ped player, Vehicle veh)
    {
        // Vehicles get ten less than peds: 100 gives 90. At 10 or below they get no push at all.
        float new_shout = Math.Max(shout_strength - 10, 0);

        veh.ApplyForce(player.ForwardVector * new_shout);

    }

}
