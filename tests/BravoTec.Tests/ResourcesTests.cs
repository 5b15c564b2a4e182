/*
 * Finds the static non-public Bitmap properties of Resources by reflection, expects exactly 18 of
 * them, and checks that each getter returns a Bitmap.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using BravoTec.Properties;
using Xunit;

namespace BravoTec.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void EveryImageGetter_GivesABitmap()
        {
            PropertyInfo[] images = typeof(Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.PropertyType == typeof(Bitmap)).ToArray();

            Assert.Equal(18, images.Length);
            // GetValue takes null because the properties are static; a getter that returns null
            // fails IsType.
            Assert.All(images, p => Assert.IsType<Bitmap>(p.GetValue(null)));
        }
    }
}
