// Stands in for NGUI's UISprite: a widget that holds the name of the atlas sprite it shows.
public class UISprite : UIWidget
{
	public string spriteName;
}
