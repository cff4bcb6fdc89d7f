/*
 * Empty ViewCell subclass that adds nothing to the base cell.
 */
namespace Retread.Mobile.Controls;

public class
AlternatingColorViewCell : ViewCell {}
