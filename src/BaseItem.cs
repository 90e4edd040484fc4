/*
 * Represents one live projectile item. Its hit points come from ItemAttr, and its start speed and
 * acceleration come from the skill's data. Creating the object, moving it and checking whether it
 * is off screen are handed to an ItemStrategy, which gets this item through SetItem before
 * CreateObject runs. ItemController calls Update and LaterUpdate each frame. Damage and Destroy
 * end the item's life, firing the special effects listed by id in ItemAttr.Special, and
 * DestroyItem removes the item from the controller and destroys its GameObjects.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BaseItem
{
    private ItemAttr attr;
    private ItemEffect itemEffect;
    private ItemController controller;
    private Skill skill;
    private ItemStrategy strategy;

    private float startSpeed;
    private float speed_Up;
    private float currentSpeed;

    private float currentHp;

    private Transform effectParent;

    /// <summary>
    /// Fade state, used only when special 9005 is present; jianBian is the running time value that
    /// drives the alpha.
    /// </summary>
    private bool isJianBian = false;
    private float jianBian = 0;

    public ItemAttr Attr { get => attr; }

    public float CurrentSpeed { get => currentSpeed; set => currentSpeed = value; }

  
    public float CurrentHp { get => currentHp;  }

    public GameObject ItemObject { get => strategy.ItemObject; }

    public GameObject ItemParent { get => strategy.ItemParent; }

    public float StartSpeed { get => startSpeed; }
    public float Speed_Up { get => speed_Up; }

    public ItemStrategy Strategy { get => strategy; }

    public Skill Skill { get => skill; }

    public BaseItem(ItemAttr attr,ItemController controller,ItemStrategy strategy,Skill skill)
    {
        this.attr = attr;
        this.controller = controller;
        this.strategy = strategy;
        startSpeed = skill.Data.StartSpeed;
        speed_Up = skill.Data.AddSpeed;
        currentHp = attr.Hp;

        this.skill = skill;
        // SetItem must come before CreateObject, because strategies read item members such as
        // CurrentSpeed and Skill while they build the object.
        this.strategy.SetItem(this);
        this.strategy.CreateObject(attr.Res_name, skill.Data.ItemScale);

        // Needs a scene object named Effect; if there is none, Find returns null and reading
        // .transform throws.
        effectParent = GameObject.Find("Effect").transform;

        // itemEffect stays null when the id is absent, and then Destroy deals no damage to the
        // player.
        if (CommonData.ItemEffectDic.ContainsKey(attr.EffectId))
        {
            itemEffect = CommonData.ItemEffectDic[attr.EffectId];
        }
        // Birth specials run last because 9005 changes the Image and the Plane child, which exist
        // only after CreateObject.
        UseSpecialByBorn();
    }

    public void Update()
    {
        strategy.ActiveUpdate();
        if (isJianBian)
        {
            ItemJianBian();
        }


    }

    public void LaterUpdate()
    {
        strategy.ActiveLaterUpdate();
    }

    /// <summary>
    /// Runs only once InCamera reports the item is in view and has been in view. While alpha is 0,
    /// the Plane child and both colliders stay off and jianBian counts down to 0. From the 0.5 set
    /// at birth, that keeps the item hidden for about half a second. At 0, alpha is set to one
    /// frame's deltaTime, so the next call takes the visible branch. There jianBian rises three
    /// times as fast as time, and alpha follows PingPong(jianBian, 1): it rises over 0–1 and falls
    /// over 1–2. If alpha reads exactly 0 again, the item hides again.
    /// </summary>
    private void ItemJianBian()
    {
        if (strategy.ItemObject.GetComponent<InCamera>().IsAlreadyInCamera && strategy.ItemObject.GetComponent<InCamera>().IsInCamera)//第一次进入屏幕
        {
            Image image = strategy.ItemObject.GetComponent<Image>();
            if (image.color.a == 0)
            {
                strategy.ItemObject.transform.Find("Plane").gameObject.SetActive(false);
                strategy.ItemObject.GetComponent<BoxCollider>().enabled = false;
                strategy.ItemObject.GetComponentInChildren<BoxCollider2D>().enabled = false;
                jianBian = Mathf.Clamp(jianBian - Time.deltaTime, 0, 1);
                if (jianBian == 0)
                {
                    image.color = new Color(1, 1, 1, Time.deltaTime);
                }
            }
            else
            {
                strategy.ItemObject.transform.Find("Plane").gameObject.SetActive(true);
                jianBian += Time.deltaTime * 3;
                image.color = new Color(1, 1, 1, Mathf.PingPong(jianBian, 1));
                strategy.ItemObject.GetComponent<BoxCollider>().enabled = true;
                strategy.ItemObject.GetComponentInChildren<BoxCollider2D>().enabled = true;
                if (jianBian == 2)
                {
                    jianBian = 0.5f;
                }
            }
        }
    }

    public void Damage(int damage)
    {
        // Clamped to the range [0, currentHp]. A hit of 5 on 3 hp gives 0, and negative damage
        // cannot heal.
        currentHp = Mathf.Clamp(currentHp - damage, 0, currentHp);
        // While the strategy's invincibility timer runs, only the hit sound plays, and no death or
        // hit special fires.
        if (strategy.WudiTimer > 0)//如果处于无敌状态
        {
            GameFacade.Instance.PlayAudio(AudioType.item, Attr.Hit_sound);
            return;
        }
        // Death here passes isDamageToPlayer false, so death specials fire and the player is not
        // hurt.
        if (currentHp == 0)
        {

            if (attr.Dead_sound != 0)
            {
                GameFacade.Instance.PlayAudio(AudioType.item, Attr.Dead_sound);
            }

           Destroy(false);
            return;
        }
        else
        {
            //使用受击特殊效果
            UseSpecialByDamage();
            if (attr.Hit_sound != 0)
            {
                GameFacade.Instance.PlayAudio(AudioType.item, Attr.Hit_sound);
            }
        }
    }

    public void Destroy(bool isDamageToPlayer)
    {
        // Split copies are recognised by their strategy type. They never split again and do not
        // add to the skill's destroy count.
        bool isFenlie = strategy is ItemFenLieStrategy;
        UseSpecialByDead(isDamageToPlayer, isFenlie);

        // Only an item destroyed with true hurts the player. CheckIsInCamera does this when an
        // item leaves the screen.
        if(isDamageToPlayer && itemEffect!=null)
        {
            CommonData.player.Damage(itemEffect.Damage);
        }
   
        DestroyItem(isFenlie);

    }

    public void DestroyItem(bool isFenLie)
    {
        if (!isFenLie)
        {
            // Edited-path items sit under an extra root loaded from the Item prefab, so the
            // parent's parent is destroyed. Animated items destroy ItemParent itself.
            bool isEditedPath = !skill.Data.IsAnimie;

            skill.CurrentDestroyNum++;
            controller.DestroyItem(this);
            // A parent that is already destroyed compares equal to null in Unity, so nothing
            // further is destroyed.
            if (ItemParent == null) return;

            if (isEditedPath)
            {
                GameObject.Destroy(ItemParent.transform.parent.gameObject);
            }else
            {
              
                GameObject.Destroy(ItemParent);
            }
        }
        else
        {
            controller.DestroyItem(this);
            GameObject.Destroy(ItemParent);
        }
        
    }

    /// <summary>
    /// Death specials fire only when the item is not hurting the player. 9001 spawns at the item's
    /// position, 9006 and 9010 use a zero position, and 9004 also needs the item not to be a split
    /// copy.
    /// </summary>
    private void UseSpecialByDead(bool isDamageToPlayer,bool isFenLie)
    {
        foreach (var special in attr.Special)
        {
            if(special == 9001 && !isDamageToPlayer)//爆炸特效
            {
                controller.UseSpecial(special, ItemObject.transform.position);
            }else if(special == 9004 && !isFenLie && !isDamageToPlayer)//分裂
            {
                controller.CreateFenLieItem(this);
            }else if(special == 9006 && !isDamageToPlayer)//危险要害
            {
                controller.UseSpecial(special, Vector3.zero);
            }
            else if (special == 9010 && !isDamageToPlayer)//簇集炸弹
            {
                controller.UseSpecial(special, Vector3.zero);
            }
        }
    }

    private void UseSpecialByDamage()
    {
        foreach (var special in attr.Special)
        {
            if(special == 9008)//闪躲
            {
                // Stops normal movement and tweens the item toward the screen side farther from
                // its current x.
                strategy.MoveToAnthorPosition(ItemParent.transform.localPosition);
            }
        }
    }

    private void UseSpecialByBorn()
    {
        foreach (var special in attr.Special)
        {
            if (special == 9005)//若隐若现
            {
                // Makes the item start fully transparent with its Plane hidden; jianBian 0.5 sets
                // how long it stays hidden after it first comes into view.
                strategy.ItemObject.GetComponent<Image>().color = new Color(1f,1f,1f,0f);
                strategy.ItemObject.transform.Find("Plane").gameObject.SetActive(false);
                jianBian = 0.5f;
                isJianBian = true;
            }

        }
    }
}
