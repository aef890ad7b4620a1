/*
 * Drives the main menu's equip and store screens through Play, which runs text commands such as
 * wait, click, call and save and returns what they print. Each test checks that printed text, the
 * saved values, or a second Play opened on the first one's DataPath, which starts from what the
 * first one left. Together they pin the supply counts, the owned guns, the primary and secondary
 * slots, and the money charged for guns and supplies.
 */
using Xunit;

public class EquipTests
{
    /// <summary>
    /// A fresh save holds one medikit, four painkillers, one armour and four grenades. Splitting on
    /// (char)10 counts printed lines, and three owned guns each print one WeaponName line. An owned
    /// gun such as AK 47 has its shop entry hidden, while an unowned one such as M4A1 does not.
    /// </summary>
    [Fact]
    public void Job16_EquipScreenShowsSuppliesOwnedGunsAndSavedSlots()
    {
        Play play = new Play("MainMenu");
        string printed = play.Run("wait 0.1");
        Assert.Contains("MediKitText (Text): enabled \"1\"", printed);
        Assert.Contains("PainkillerText (Text): enabled \"4\"", printed);
        Assert.Contains("ArmorText (Text): enabled \"1\"", printed);
        Assert.Contains("GrenadeText (Text): enabled \"4\"", printed);
        Assert.Equal(3, printed.Split((char)10).Count(l => l.Contains("/WeaponName (Text)")));
        Assert.Contains("WeaponShop/AK 47: inactive", printed);
        Assert.DoesNotContain("WeaponShop/M4A1: inactive", printed);
        Assert.Contains("EquipWeaponPanel: active", play.Run("click EquipButton"));
        Assert.Contains("EquipWeaponPanel: inactive", play.Run("click BackFromEquipButton"));
    }

    /// <summary>
    /// The first gun tapped fills the primary slot and the second fills the secondary, which hides
    /// the first gun's details and sign. The slot text shows the gun's full name, while the slot
    /// image uses the shorter sprite name.
    /// </summary>
    [Fact]
    public void Job17_TappedGunsFillPrimaryThenSecondaryAndStaySaved()
    {
        Play play = new Play("MainMenu");
        play.Run("wait 0.1", "click EquipButton");
        string printed = play.Run("click \"HK MP5\"");
        Assert.Contains("WeaponDetails/HK MP5: active", printed);
        Assert.Contains("MP5Panel/HK MP5Sign (Image): enabled", printed);
        Assert.Contains("PrimaryWeaponText (Text): enabled \"HK MP5\"", printed);
        printed = play.Run("click \"AK 47 Rifle\"");
        Assert.Contains("WeaponDetails/HK MP5: inactive", printed);
        Assert.Contains("MP5Panel/HK MP5Sign (Image): disabled", printed);
        Assert.Contains("SecondaryWeaponImage (Image): enabled fill 1 sprite AK 47", printed);

        // A new Play on the same DataPath reads both slots back from the save.
        Play next = new Play("MainMenu", play.DataPath);
        printed = next.Run("wait 0.1", "click EquipButton");
        Assert.Contains("PrimaryWeaponImage (Image): enabled fill 1 sprite MP5", printed);
        Assert.Contains("SecondaryWeaponText (Text): enabled \"AK 47 Rifle\"", printed);
    }

    [Fact]
    public void Job18_BuyWeaponWhenRichEnoughOnly()
    {
        Play play = new Play("MainMenu");
        play.Run("wait 0.1", "click StoreButton", "click M4A1Detail");
        string printed = play.Run("click BuyWeaponButton");
        // Money drops from 5000 to 3500, so M4A1 costs 1500. The gun is added to the end of the
        // saved weapon list and its shop entry is hidden.
        Assert.Contains("MoneyText (Text): enabled \"3500\"", printed);
        Assert.Contains("WeaponShop/M4A1: inactive", printed);
        Assert.Contains("M4A1Panel/WeaponName (Text): enabled \"M4A1 Carbine\"", printed);
        Assert.Contains("[\"M1911\",\"MP5\",\"AK 47\",\"M4A1\"]", play.Run("save WeaponList.txt"));
        Assert.Contains("Money = 3500", play.Run("prefs"));

        // A refused buy shows up as no currency text and no gun panel being printed again.
        printed = play.Run("click SCARDetail", "click BuyWeaponButton");
        Assert.DoesNotContain("GoldText", printed);
        Assert.DoesNotContain("SCARPanel", printed);
        printed = play.Run("click DragunovDetail", "click BuyWeaponButton");
        Assert.DoesNotContain("MoneyText", printed);
        Assert.DoesNotContain("DragunovPanel", printed);
    }

    /// <summary>
    /// Money is charged only on Confirm: a grenade takes money from 5000 to 4850 and the grenade
    /// count from 4 to 5. Cancel leaves both the money and the armour count unchanged.
    /// </summary>
    [Fact]
    public void Job19_SuppliesChargeMoneyOnConfirmOnly()
    {
        Play play = new Play("MainMenu");
        play.Run("wait 0.1", "click EquipButton");
        Assert.Contains("ConfirmationDialog: active", play.Run("click BuyGrenadeButton"));
        string printed = play.Run("click ConfirmButton");
        Assert.Contains("MoneyText (Text): enabled \"4850\"", printed);
        Assert.Contains("ConfirmationDialog: inactive", printed);
        Assert.Contains("Grenade = 5", play.Run("save Grenade"));
        printed = play.Run("click BuyArmorButton", "click CancelButton");
        Assert.DoesNotContain("MoneyText", printed);
        Assert.Contains("Armor = 1", play.Run("save Armor"));

        // With the argument 5000 against the 4850 left, the confirmed buy changes neither the
        // painkiller count nor the money.
        play.Run("call EquipWeaponManager BuyPainkiller 5000", "click ConfirmButton");
        Assert.Contains("Painkiller = 4", play.Run("save Painkiller"));
        Assert.Contains("Money = 4850", play.Run("prefs"));
    }
}
