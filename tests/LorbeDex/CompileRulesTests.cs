/*
 * Checks helpers that need no server: ObjectCopier's deep copy of an access list,
 * MultiPrintDocument's page loop over several documents, the ports of room input and output
 * shapes, and the program's resource classes. The printing test calls PrintDocument's protected
 * OnBeginPrint and OnPrintPage itself, in the order Print would, so no printer is involved. The
 * resource test switches the thread's UI culture between English and Spanish and restores the
 * saved culture in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Reflection;
using Aurora.Diagramming;
using Aurora.Diagramming.Elements;
using LabMUStudio_Common.Utils;
using LorbeDex.Shapes;
using LorbeDex.Structure;
using Xunit;
using Link = Aurora.Diagramming.Elements.Link;

namespace LorbeDex.Tests.LorbeDex
{
    public class CompileRulesTests
    {
        /// <summary>
        /// Reads a static property of one of the program's internal resource classes.
        /// </summary>
        private static object Resource(string className, string name)
        {
            // The resource classes are internal and their properties are non-public and static, so
            // both are reached by reflection; an unknown class name makes GetType return null, and
            // the chained call then throws.
            return typeof(MainForm).Assembly.GetType("LorbeDex.Properties." + className)
                .GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null, null);
        }

        [Fact]
        public void ObjectCopierDeepCopyKeepsTheAccessList()
        {
            Access[] list = { new Access { username = "ana", operation = true }, new Access { username = "luis", operation = false } };

            // Editing the source after copying shows that the copy holds its own Access objects:
            // the asserted values are the ones from before the edits.
            Access[] copy = ObjectCopier.Clone<Access[]>(list);
            list[0].operation = false;
            list[1].username = "other";

            Assert.NotSame(list, copy);
            Assert.Equal(new[] { "ana", "luis" }, Array.ConvertAll(copy, a => a.username));
            Assert.Equal(new[] { true, false }, Array.ConvertAll(copy, a => a.operation));
        }

        [Fact]
        public void MultiPrintDocumentPrintsThePagesOfEachDocumentInTurnAndSkipsNulls()
        {
            List<string> printed = new List<string>();
            PrintDocument first = new PrintDocument();
            int firstPages = 0;
            // The first document prints two pages: HasMorePages is true after page 1 and false
            // after page 2.
            first.PrintPage += (s, e) => { firstPages++; printed.Add("first" + firstPages); e.HasMorePages = firstPages < 2; };
            PrintDocument second = new PrintDocument();
            second.PrintPage += (s, e) => printed.Add("second");

            // Nulls at the start, in the middle and at the end must each be skipped without
            // printing anything or ending the run early.
            MultiPrintDocument all = new MultiPrintDocument(new[] { null, first, null, second, null });
            // The loop PrintDocument.Print runs, without the printer it asks for page sizes.
            MethodInfo begin = typeof(PrintDocument).GetMethod("OnBeginPrint", BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInfo page = typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.Instance | BindingFlags.NonPublic);
            // Begin-print is raised once before any page, as Print does.
            begin.Invoke(all, new object[] { new PrintEventArgs() });
            using (Bitmap paper = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(paper))
            {
                PrintPageEventArgs e;
                // The cap of ten printed entries ends the loop even if HasMorePages never turns
                // false.
                do
                {
                    // A fresh args object is used for each page because HasMorePages is read back
                    // from it after each call; the margin bounds lie one pixel inside the 10 by 10
                    // page.
                    e = new PrintPageEventArgs(g, new Rectangle(1, 1, 8, 8), new Rectangle(0, 0, 10, 10), null);
                    page.Invoke(all, new object[] { e });
                } while (e.HasMorePages && printed.Count < 10);
            }

            // Both pages of the first document come first, then the single page of the second,
            // whose handler leaves HasMorePages false.
            Assert.Equal(new[] { "first1", "first2", "second" }, printed);
        }

        [Fact]
        public void IOShapePortsFaceIntoTheRoomAndConnectThroughThePortChoice()
        {
            using (Diagram diagram = new Diagram())
            {
                PortType video = new PortType("video");
                // RoomInput wraps an Input and RoomOutput an Output; each shape's first module
                // port is used below.
                IOShape roomInput = new IOShape(diagram, EngineNode.RoomInput, new Input { id = "in1", name = "camera", type = "video" });
                IOShape roomOutput = new IOShape(diagram, EngineNode.RoomOutput, new Output { id = "out1", name = "screen", type = "video" });
                roomInput.Location = new Point(10, 20);
                roomOutput.Location = new Point(400, 20);
                // As ClientRoom.BuildIOShapes does, plus the registration the room's ports get.
                roomInput.ModulePorts[0].PossibleInputs = video.PossibleInputs;
                roomOutput.ModulePorts[0].PossibleOutputs = video.PossibleOutputs;
                // The room input is registered among the video type's outputs and the room output
                // among its inputs: seen from inside the room, data leaves the room input and
                // enters the room output.
                video.PossibleOutputs.Add(roomInput.ModulePorts[0]);
                video.PossibleInputs.Add(roomOutput.ModulePorts[0]);

                Assert.Equal("video", roomInput.PortType);
                Assert.False(roomInput.ModulePorts[0].AmIinput);
                Assert.True(roomOutput.ModulePorts[0].AmIinput);
                // Connect points face into the room: the room input's point is the middle of its
                // right edge, at (10 + width, 20 + height / 2), and the room output's is the
                // middle of its left edge, at x = 400.
                Assert.Equal(new[] { new Point(10 + roomInput.Size.Width, 20 + roomInput.Size.Height / 2) }, roomInput.GetAllConnectablePoints());
                Assert.Equal(new[] { new Point(400, 20 + roomOutput.Size.Height / 2) }, roomOutput.GetAllConnectablePoints());

                // A room output has nothing to feed, so it can't start a link.
                Assert.False(roomOutput.ChoosePortToConnect(new Link(diagram), roomInput, LinkEndpointType.ORIGIN));

                Link link = new Link(diagram);
                // Starting from the room input succeeds, attaches its first port as the link's
                // origin tag at point index 0 and marks that port connected.
                Assert.True(roomInput.ChoosePortToConnect(link, roomOutput, LinkEndpointType.ORIGIN));
                Assert.Same(roomInput.ModulePorts[0], link.OriginTag);
                Assert.Equal(0, link.OriginPointIndex);
                Assert.True(roomInput.ModulePorts[0].IsConnected);
            }
        }

        [Fact]
        public void ResourcesLoadUnderTheirManifestNamesAndDockTitlesMatchTheRoomSuffix()
        {
            // The finally block restores this culture whichever assertion fails.
            CultureInfo saved = System.Threading.Thread.CurrentThread.CurrentUICulture;
            try
            {
                Assert.IsType<Bitmap>(Resource("Resources", "arrow"));
                // Only that the Digit byte array loaded and is non-empty is checked.
                Assert.NotEmpty((byte[])Resource("Resources", "Digit"));
                foreach (string culture in new[] { "en", "es" })
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                    string format = (string)Resource("Resources", "DockContentTextFormat");
                    // In each culture, formatting the dock title with a name and the Room label
                    // must give that name followed by RoomsFullName; this keeps the format and the
                    // labels consistent across translations.
                    Assert.Equal("A" + Resource("Labels", "RoomsFullName"), string.Format(format, "A", Resource("Labels", "Room")));
                    Assert.Equal("A" + Resource("Labels", "ConfigsFullName"), string.Format(format, "A", Resource("Labels", "Config")));
                }
                // The loop leaves the culture at es, so Spanish strings are expected here.
                Assert.Equal("Sala", Resource("Labels", "Room"));
                Assert.Equal("No hay elementos seleccionados.", Resource("Messages", "NoElementsSelected"));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = saved;
            }
        }
    }
}
