/// <summary>
/// An enum of four material types, used as the key of the material stock and as an order's target.
/// </summary>
public class ItemMaterial {

  public enum Type { Wood, Iron, Leather, Crystal }
}
