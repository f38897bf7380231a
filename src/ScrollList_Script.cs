/*
 * Fills this container, once in Awake, with itemCount copies of itemPrefab in a grid of
 * columnCount columns. Each cell takes an equal share of the container width and keeps the
 * prefab's aspect ratio; the container is then resized to hold every row, and each copy is placed
 * by setting its offsets.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollList_Script : MonoBehaviour
{
    public GameObject itemPrefab; // This is your prefab with the RectTransform
    public int itemCount = 10; // This is the number of items that will be created
    public int columnCount = 1; // This is the number of columns wide the scroll will be
    void Awake()
    {
        RectTransform rowRectTransform = itemPrefab.GetComponent<RectTransform>();
        RectTransform containerRectTransform = gameObject.GetComponent<RectTransform>();
        // E.g. a 600-wide container with 2 columns and a 200x100 prefab gives cells 300 wide,
        // ratio 1.5 and height 150.
        float width = containerRectTransform.rect.width / columnCount;
        float ratio = width / rowRectTransform.rect.width;
        float height = rowRectTransform.rect.height * ratio;
        // Rounds up, so 10 items in 3 columns need 4 rows.
        int rowCount = itemCount / columnCount;
        if (itemCount % columnCount > 0)
            rowCount++;
        float scrollHeight = height * rowCount ;
        // Adds scrollHeight to the height given by the vertical anchors, split evenly above and
        // below.
        containerRectTransform.offsetMin = new Vector2(containerRectTransform.offsetMin.x, -scrollHeight / 2);
        containerRectTransform.offsetMax = new Vector2(containerRectTransform.offsetMax.x, scrollHeight / 2);
        int j = 0;
        for (int i = 0; i < itemCount; i++)
        {
            // j rises at the start of each row, so the first row uses j = 1 and y is the bottom
            // edge of row j.
            if (i % columnCount == 0) j++;
            GameObject newItem = Instantiate(itemPrefab);
            newItem.name = gameObject.name + " item at (" + i + "," + j + ")";
            newItem.transform.SetParent(gameObject.transform, false);
            RectTransform rectTransform = newItem.GetComponent<RectTransform>();
            // Coordinates are measured from the container's centre, so items land in the grid when
            // their anchors sit there.
            float x = -containerRectTransform.rect.width / 2 + width * (i % columnCount);
            float y = containerRectTransform.rect.height / 2 - height * j;
            rectTransform.offsetMin = new Vector2(x, y);
            x = rectTransform.offsetMin.x + width;
            y = rectTransform.offsetMin.y + height;
            rectTransform.offsetMax = new Vector2(x, y);
        }
    }
}
