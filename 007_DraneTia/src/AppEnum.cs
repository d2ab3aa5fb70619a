/*
 * Lists three int-backed application values, numbered 0, 1 and 2 in order.
 */
#region AppEnum
public enum AppEnum : int { PreAutovenda = 0, Picking, Inventario }
#endregion
