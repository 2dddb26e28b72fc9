/*
 * Tests the Label under test, which turns a comma-separated For list into a for attribute of
 * client IDs, or omits the attribute when For is null; an ID with no matching control throws.
 * Render builds the same page, container and two text boxes for each test.
 */
using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

namespace Library.Tests
{
    public class LabelTests
    {
        private static string Render(string forIDs)
        {
            // As a naming container, the UserControl prefixes its children's client IDs, which
            // yields the expected "Form_Day".
            var form = new UserControl { ID = "Form" };
            new Page().Controls.Add(form);
            form.Controls.Add(new TextBox { ID = "Day" });
            form.Controls.Add(new TextBox { ID = "Month" });
            var label = new Label { For = forIDs, Text = "Date" };
            form.Controls.Add(label);
            var writer = new StringWriter();
            label.RenderControl(new HtmlTextWriter(writer));
            return writer.ToString();
        }

        [Fact]
        public void RendersForOneControl()
        {
            Assert.Equal("<label for=\"Form_Day\">Date</label>", Render("Day"));
        }

        [Fact]
        public void RendersForCommaList()
        {
            Assert.Equal("<label for=\"Form_Day,Form_Month\">Date</label>", Render("Day,Month"));
        }

        [Fact]
        public void RendersWithoutFor()
        {
            Assert.Equal("<label>Date</label>", Render(null));
        }

        [Fact]
        public void UnknownIDThrows()
        {
            // "Day" resolves but "Year" matches no control, so one unknown ID fails the whole
            // list.
            var e = Assert.Throws<Exception>(() => Render("Day,Year"));
            Assert.Equal("For properties contain id cannot be found.", e.Message);
        }
    }
}
