/*
 * Checks that ATCustomPropertyContainer turns chosen properties of a Pen into entries built from
 * their attributes, serves them to TypeDescriptor as descriptors whose edits stay in the entries
 * until setPropertiesValues copies them back, and reloads them with getPropertiesValues. Category
 * and prefix arguments limit which entries take part. ATEnumConverter is checked alone for showing
 * and parsing a member's Description or name.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Xunit;

namespace DalvoDex.Tests
{
	/// <summary>
	/// Makes TypeDescriptor return ATEnumConverter for LineStyle, which the descriptor converter
	/// checks rely on.
	/// </summary>
	[TypeConverter(typeof(ATEnumConverter))]
	public enum LineStyle
	{
		[Description("Solid line")]
		Solid,
		Dashed
	}

	public class Pen
	{
		[Description("Line width"), DisplayName("Width")]
		public int LineWidth { get; set; } = 2;

		[Description("Line style"), DisplayName("Style")]
		public LineStyle Style { get; set; } = LineStyle.Solid;

		[Description("Colour name")]
		public string Colour { get; set; } = "red";

		[DisplayName("Hidden")]
		public int Hidden { get; set; }
	}

	public class ATCustomPropertyContainerTests
	{
		/// <summary>
		/// Mixes properties having both attributes, one without DisplayName, one without
		/// Description, and a name Pen lacks.
		/// </summary>
		private static readonly string[] Props = { "LineWidth", "Style", "Colour", "Hidden", "Missing" };

		[Fact]
		public void GridEditThroughDescriptorIsWrittenBack()
		{
			Pen pen = new Pen();
			ATCustomPropertyContainer container = new ATCustomPropertyContainer();
			container.AddProperties(pen, Props, "Pen");
			// In this form only LineWidth and Style become entries.
			Assert.Equal(new[] { "LineWidth", "Style" }, container.Cast<ATCustomProperty>().Select(p => p.Name));

			PropertyDescriptorCollection pds = TypeDescriptor.GetProperties(container, new Attribute[] { BrowsableAttribute.Yes });
			PropertyDescriptor width = pds["LineWidth"];
			Assert.Equal("Width", width.DisplayName);
			Assert.Equal("Pen", width.Category);
			Assert.Equal("Line width", width.Description);
			Assert.Equal(2, width.GetValue(container));
			Assert.Equal("Solid line", pds["Style"].Converter.ConvertToString(pds["Style"].GetValue(container)));

			// Edits land only in the entries; the pen keeps 2 and Solid until setPropertiesValues
			// copies them back.
			width.SetValue(container, 5);
			pds["Style"].SetValue(container, pds["Style"].Converter.ConvertFromString("Dashed"));
			container.setPropertiesValues(pen, Props);
			Assert.Equal(5, pen.LineWidth);
			Assert.Equal(LineStyle.Dashed, pen.Style);

			pen.LineWidth = 9;
			container.getPropertiesValues(pen, Props);
			Assert.Equal(9, container[0].Value);
		}

		[Fact]
		public void CategoryAndPrefixFormsMatchOnlyTheirEntries()
		{
			Pen pen = new Pen();
			ATCustomPropertyContainer container = new ATCustomPropertyContainer();
			container.AddProperties(pen, Props, "A_", "A ", "Pens");
			// With name and display prefixes Colour is taken too, named A_Colour and shown as A
			// Colour; Hidden and Missing still are not.
			Assert.Equal(new[] { "A_LineWidth", "A_Style", "A_Colour" }, container.Cast<ATCustomProperty>().Select(p => p.Name));
			Assert.Equal("A Colour", container[2].DisplayName);

			container[0].Value = 4;
			// Category Other does not match Pens, so the pen keeps 2; with Pens the 4 is written.
			container.setPropertiesValues(pen, Props, "A_", "Other");
			Assert.Equal(2, pen.LineWidth);
			container.setPropertiesValues(pen, Props, "A_", "Pens");
			Assert.Equal(4, pen.LineWidth);

			pen.Colour = "blue";
			container.getPropertiesValues(pen, Props, "A_", "Pens");
			Assert.Equal("blue", container[2].Value);

			ATCustomPropertyContainer plain = new ATCustomPropertyContainer();
			plain.AddProperties(pen, Props, "Pens");
			pen.LineWidth = 8;
			// A wrong category leaves the entry at the 4 read when it was added; with Pens it
			// picks up 8.
			plain.getPropertiesValues(pen, Props, "Other");
			Assert.Equal(4, plain[0].Value);
			plain.getPropertiesValues(pen, Props, "Pens");
			Assert.Equal(8, plain[0].Value);
			plain[0].Value = 1;
			plain.setPropertiesValues(pen, Props, "Pens");
			Assert.Equal(1, pen.LineWidth);
		}

		[Fact]
		public void RemoveDropsOnlyTheFirstEntryOfThatName()
		{
			ATCustomPropertyContainer container = new ATCustomPropertyContainer();
			container.Add(new ATCustomProperty(typeof(int), 1, "X", "X", "", "C"));
			container.Add(new ATCustomProperty(typeof(int), 2, "X", "X", "", "C"));
			// Only the first X goes, leaving the entry with value 2.
			container.Remove("X");
			Assert.Equal(2, Assert.Single(container.Cast<ATCustomProperty>()).Value);
		}
	}

	public class ATEnumConverterTests
	{
		private readonly ATEnumConverter mpConverter = new ATEnumConverter(typeof(LineStyle));

		[Fact]
		public void ShowsAndParsesDescriptionOrName()
		{
			Assert.Equal("Solid line", mpConverter.ConvertToString(LineStyle.Solid));
			Assert.Equal(LineStyle.Solid, mpConverter.ConvertFromString("Solid line"));
			Assert.Equal("Dashed", mpConverter.ConvertToString(LineStyle.Dashed));
			Assert.Equal(LineStyle.Dashed, mpConverter.ConvertFromString("Dashed"));
		}

		[Fact]
		public void TextThatIsNeitherThrows()
		{
			// Dotted matches neither a description nor a member name.
			Assert.Throws<ArgumentException>(() => mpConverter.ConvertFromString("Dotted"));
		}
	}
}
