/*
 * Runs the card side panel: a card of a type not yet in the grid gets a new grid cell with a count
 * label. A card of a type already in the grid spawns a separate copy that a coroutine slides up to
 * a fixed slot, and then that cell's count goes up by one and the copy is destroyed. Awake fills
 * the shared static state (move speed, target slots, click delegate, grid reference) from
 * GameViewCard, so it must run before CreateCard or UseCard. Clicking a grid card lowers its
 * count, removes the cell at zero and passes the type on through the delegate. Coin and peach
 * popups use a separate rise-and-destroy effect.
 */
using UnityEngine;
using System.Collections;

public class CardUIController : MonoBehaviour {

    public delegate void DelegateClickCard(Common.CARD_TYPE cardType);

    /// <summary>
    /// Static so that the static UseCard can reach it; Awake points it at
    /// GameViewCard.gameViewCard.ProcessUseCard, so it stays null until a CardUIController has
    /// woken up.
    /// </summary>
    public static DelegateClickCard delegateClickCard;

    private void Awake()
    {
        cardMoveSpeed = 0.005f;

        //点击卡牌后，使其可以移动到终点
        targetCard = new Vector3[] { new Vector3(-132f, 113, 0), new Vector3(-132f, 43, 0), new Vector3(-132, -26, 0) };
        //设置点击卡牌后，执行的函数
        delegateClickCard = GameViewCard.gameViewCard.ProcessUseCard;

        // Cached for UseCard; GameViewCard.gobjCard and its uigrid child must already exist when
        // Awake runs.
        gridItem = GameViewCard.gobjCard.transform.FindChild("uigrid").GetComponent<UIGrid>();
    }


    public static float cardMoveSpeed;
    
    /// <summary>
    /// The per-frame step is fixed at 0.5 × starting offset × deltaTime × cardMoveSpeed, worked out
    /// once from the start position, so the card moves at a steady speed with no easing. Example:
    /// disY 143 at 60 fps gives 0.5 × 143 × 0.0167 × 0.005 ≈ 0.006 per frame.
    /// </summary>
    public static IEnumerator CardMoveToTarget(Transform traCard, UIGrid grid, string cardType, Vector3 traTarget)
    {

        float disX = traTarget.x - traCard.localPosition.x;
        float disY = traTarget.y - traCard.localPosition.y;
        // Only y ends the loop, so the card has to start below its target; any overshoot is left
        // as it is.
        while (traCard.localPosition.y < traTarget.y)
        {
            traCard.Translate(0.5f * disX * Time.deltaTime * cardMoveSpeed, 0.5f * disY * Time.deltaTime * cardMoveSpeed, 0);
            yield return null;
        }
        // The grid cell is found by the card type's name; if it is gone, the flying card is still
        // destroyed and no count changes.
        if (grid.transform.FindChild(cardType) != null)
        {
            GameObject gobjItem = grid.transform.FindChild(cardType).gameObject;
            // The label must hold a plain integer, or int.Parse throws.
            int curNum = int.Parse(gobjItem.transform.FindChild("txt").GetComponent<UILabel>().text);
            gobjItem.transform.FindChild("txt").GetComponent<UILabel>().text = string.Empty + (++curNum);
            gobjItem.SetActive(true);
        }
        // Makes the grid lay out its children again after a count or visibility change.
        grid.repositionNow = true;
        Destroy(traCard.gameObject);
    }
    /// <summary>
    /// Three local positions indexed by grid row; CreateCard picks one from the cell's y offset.
    /// </summary>
    public static Vector3[] targetCard;

    /// <summary>
    /// Adds one card of the given type, and does nothing while GameViewCard.gobjCard is null.
    /// </summary>
    public static void CreateCard(Common.CARD_TYPE cardType)
    {

        if (GameViewCard.gobjCard != null)
        {

            UIGrid grid = GameViewCard.gobjCard.transform.FindChild("uigrid").GetComponent<UIGrid>();

            //在grid不存在的情况下，直接添加对应游戏物体，并且使其纹理为对应名称
            if (grid.transform.FindChild(string.Empty + cardType) == null)
            {
                // New type: a grid cell named after the enum value and showing its sprite is
                // created, and its count rises by one from the prefab's starting text.
                GameObject gobj = GameViewCard.LoadResourcesGameObject("Prefab/Ui_item_gridcard", grid.transform);
                gobj.name = string.Empty + cardType;
                gobj.transform.localScale = Vector3.one;
                gobj.GetComponent<UISprite>().spriteName = string.Empty + (cardType);

                int curNum = int.Parse(gobj.transform.FindChild("txt").GetComponent<UILabel>().text);
                gobj.transform.FindChild("txt").GetComponent<UILabel>().text = string.Empty + (++curNum);

                grid.repositionNow = true;
            }

            else
            {
                // Existing type: a separate copy spawns 100 units below the parent origin and
                // flies into the existing cell.
                GameObject gobj = GameViewCard.LoadResourcesGameObject("Prefab/Ui_item_card", GameViewCard.traParent);
                gobj.transform.localScale = Vector3.one;
                gobj.transform.localPosition -= new Vector3(0, 100, 0);
                gobj.GetComponent<UISprite>().spriteName = string.Empty + (cardType);

                // Row index from the cell's distance below the grid top; e.g. y -70 with
                // cellHeight 70 gives index 1 and targetCard[1]. Only rows 0 to 2 have a target.
                int index = (int)(Mathf.Abs(grid.transform.FindChild(string.Empty + cardType).localPosition.y) / grid.cellHeight);
                // Started on GameViewCard's behaviour because this method is static and has no
                // instance to run a coroutine on.
                GameViewCard.gameViewCard.StartCoroutine(CardUIController.
                    CardMoveToTarget(gobj.transform, grid, string.Empty + cardType, targetCard[index]));
            }
        }
    }



    //卡牌被点击后执行的回调
    public static void UseCard(Common.CARD_TYPE cardType)
    {
        //如果是右边栏的道具被点击,则扣除右边栏道具的数量

        if (gridItem != null && gridItem.transform.FindChild(string.Empty + cardType) != null)
        {
  
            // Reached only when gridItem is set and holds a cell named after the type; otherwise
            // the click is ignored and the delegate is not called.
            GameObject gobjCard = gridItem.transform.FindChild(string.Empty + cardType).gameObject;
            int curNum = int.Parse(gobjCard.transform.FindChild("txt").GetComponent<UILabel>().text);
            curNum--;
            gobjCard.transform.FindChild("txt").GetComponent<UILabel>().text = curNum + (string.Empty);


            // At zero or below, the cell is destroyed. Destroy takes effect at the end of the
            // frame, so the parent lookup on the next line still finds the grid.
            if (curNum <= 0)
            {
                Destroy(gobjCard);
                gobjCard.transform.parent.GetComponent<UIGrid>().repositionNow = true;
            }
            // The label is updated before the game logic is told; delegateClickCard must already
            // be set by Awake.
            delegateClickCard(cardType);

        }


    }


    public static UIGrid gridItem;

    /// <summary>
    /// 创建卡牌: type:0为创建铜钱；1为创建桃子
    /// </summary>
    /// <param name="type">Type.</param>
    public static void CreateCoinOrPeach(int type, int num)
    {

        if (GameViewCard.traParent != null)
        {
            GameObject gobjItem = null;
            // Only types 0 and 1 load a prefab; for any other value gobjItem stays null.
            if (type == 0)
            {
                gobjItem = GameViewCard.LoadResourcesGameObject("Prefab/Ui_item_coin", GameViewCard.traParent);
            }
            else if (type == 1)
            {
                gobjItem = GameViewCard.LoadResourcesGameObject("Prefab/Ui_item_peach", GameViewCard.traParent);
            }
            gobjItem.transform.localPosition = new Vector3(0, 60, 0);
            gobjItem.transform.FindChild("grid/txt").GetComponent<UILabel>().text = string.Empty + num;

            //使卡牌移动
            GameViewCard.gameViewCard.StartCoroutine(MoveCoinOrPeach(gobjItem));
        }
    }

    /// <summary>
    /// Rises 0.4 world units per second until local y reaches 160, then destroys itself. Translate
    /// moves in world units while the check reads localPosition, so the parent's scale sets how
    /// long the rise takes.
    /// </summary>
    public static IEnumerator MoveCoinOrPeach(GameObject gobjItem)
    {
        while (gobjItem.transform.localPosition.y < 160f)
        {
            gobjItem.transform.Translate(0, Time.deltaTime * 0.4f, 0);
            yield return null;
        }
        Destroy(gobjItem);
    }

}
