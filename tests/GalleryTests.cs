/*
 * Checks the gallery scene against a save holding 8000 coins and item 9. The owned item shows
 * white, clickable and without its pay tag, while unowned ones show black and locked. A purchase
 * is refused while the coins fall short. Once confirmed, it takes the price off and saves the
 * item, then ProxFase reloads the same scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Gallery.
public class GalleryTests : EngineTest
{
    [Fact]
    public void OwnedItemsShowAndPayingUnlocksByColumnPrice()
    {
        // The save is written to disk before the load, so the scene's new Player can read it.
        var saved = Make<Player>();
        saved.coin = 8000;
        saved.galleryItems[8] = true;
        saved.SavePlayer();
        Load(2);
        var player = Make<Player>();
        var gallery = Make<GaleriaScript>();
        gallery.player = player;
        gallery.button = Enumerable.Range(0, 9).Select(i => Make<Button>()).ToArray();
        gallery.pay = Enumerable.Range(0, 9).Select(i => new GameObject("pay")).ToArray();
        gallery.image = gallery.button.Select(b => b.gameObject.AddComponent<Image>()).ToArray();
        var item = Make<OpenGalleryItem>();
        (item.imageBox, item.itemName, item.itemPun) = (Make<Image>(), Make<Text>(), Make<Text>());
        item.imageItem = Enumerable.Range(0, 9).Select(i => new Sprite()).ToArray();
        var confirm = Make<GalleryConfirmButton>();
        confirm.player = player;
        confirm.reload = Make<ProxFase>();
        confirm.reload.transitionAnim = confirm.reload.gameObject.AddComponent<Animator>();
        var pay = Make<PayButton>();
        (pay.player, pay.confirm, pay.confirmPanel, pay.negatePanel) = (player, confirm, new GameObject("confirm"), new GameObject("refusal"));
        Engine.Step(0.1f);

        // The expected white uses 0 to 255 values, not Unity's 0 to 1 range.
        Assert.Equal((new Color(255f, 255f, 255f), true, false), (gallery.image[8].color, gallery.button[8].interactable, gallery.pay[8].activeSelf));
        Assert.Equal((new Color(0f, 0f, 0f), false, true), (gallery.image[0].color, gallery.button[0].interactable, gallery.pay[0].activeSelf));
        // Item numbers are counted from 1, so item 9 is index 8, and paying for item 1 sets index
        // 0.
        item.OnGalleryItemClick(9);
        Assert.Equal((item.imageItem[8], "GOD-MODE"), (item.imageBox.sprite, item.itemName.text));
        Assert.StartsWith("NÍVEL", item.itemPun.text);

        pay.OnPayClick(3);
        Assert.Equal((true, false), (pay.negatePanel.activeSelf, pay.confirmPanel.activeSelf));
        pay.OnPayClick(1);
        Assert.True(pay.confirmPanel.activeSelf);
        confirm.OnConfirmClick();
        pay.OnPayClick(2);
        confirm.OnConfirmClick();
        saved = Make<Player>();
        saved.LoadPlayer();
        Assert.Equal(0, saved.coin);
        // Buying items 1 and 2 spent all 8000 coins, so together they cost exactly 8000. Item 3
        // was refused with all 8000 still held.
        Assert.Equal(new[] { true, true, false, false, false, false, false, false, true }, saved.galleryItems);
        // Eleven frames let the reload finish, landing on the same scene, 2.
        Run(1.1f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }
}
