// Stand-in for CommunityToolkit.Maui.Markup: row and column definitions for grids built in code,
// and the Row/Column/Span placement of their children.
namespace CommunityToolkit.Maui.Markup;

/// <summary>
/// Builds grid row and column definitions from plain lengths, or from enum-named pairs. In the enum
/// form, each member's value must equal its position, or InEnumOrder throws ArgumentException.
/// GridExtensions places a child through Grid's attached row, column and span properties, and turns
/// enum members into their integer values.
/// </summary>
public static class GridRowsColumns
{
    public static GridLength Auto => GridLength.Auto;

    public static GridLength Star => GridLength.Star;

    public static class Rows
    {
        public static RowDefinitionCollection Define(params GridLength[] heights) =>
            new(heights.Select(height => new RowDefinition(height)).ToArray());

        /// <summary>
        /// Rows named by an enum, listed in the enum's order (the first member is row 0).
        /// </summary>
        public static RowDefinitionCollection Define<TRow>(params (TRow Row, GridLength Height)[] rows) where TRow : Enum =>
            Define(InEnumOrder(rows));
    }

    public static class Columns
    {
        public static ColumnDefinitionCollection Define(params GridLength[] widths) =>
            new(widths.Select(width => new ColumnDefinition(width)).ToArray());

        public static ColumnDefinitionCollection Define<TColumn>(params (TColumn Column, GridLength Width)[] columns) where TColumn : Enum =>
            Define(InEnumOrder(columns));
    }

    static GridLength[] InEnumOrder<TEnum>((TEnum Name, GridLength Length)[] definitions) where TEnum : Enum
    {
        for (int i = 0; i < definitions.Length; i++)
        {
            if (System.Convert.ToInt32(definitions[i].Name) != i)
            {
                throw new ArgumentException($"{definitions[i].Name} is defined in place {i}, not at its value.");
            }
        }

        return definitions.Select(d => d.Length).ToArray();
    }
}

public static class GridExtensions
{
    public static TBindable Row<TBindable>(this TBindable bindable, int row) where TBindable : BindableObject
    {
        Grid.SetRow(bindable, row);
        return bindable;
    }

    public static TBindable Row<TBindable, TRow>(this TBindable bindable, TRow row) where TBindable : BindableObject where TRow : Enum =>
        bindable.Row(System.Convert.ToInt32(row));

    public static TBindable Column<TBindable>(this TBindable bindable, int column) where TBindable : BindableObject
    {
        Grid.SetColumn(bindable, column);
        return bindable;
    }

    public static TBindable Column<TBindable, TColumn>(this TBindable bindable, TColumn column) where TBindable : BindableObject where TColumn : Enum =>
        bindable.Column(System.Convert.ToInt32(column));

    public static TBindable RowSpan<TBindable>(this TBindable bindable, int span) where TBindable : BindableObject
    {
        Grid.SetRowSpan(bindable, span);
        return bindable;
    }

    public static TBindable ColumnSpan<TBindable>(this TBindable bindable, int span) where TBindable : BindableObject
    {
        Grid.SetColumnSpan(bindable, span);
        return bindable;
    }
}
