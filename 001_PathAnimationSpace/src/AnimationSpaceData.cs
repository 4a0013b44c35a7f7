/*
 * Groups the observable row collections that describe one animated path, for binding or editing by
 * other code.
 */
using Geometry;
using XnaGeometry;
using System.Collections.ObjectModel;
using PathPlanning;
using FileHelper;
using System.Windows.Media.Media3D;
using WpfWorlds;
using Worlds;

namespace PathAnimationSpace
{
    public class AnimationSpaceData
    {

        /// <summary>
        /// Not initialized here, so it stays null until something assigns it.
        /// </summary>
        public ObservableCollection<PositionTangentYawPitchRollRow> rows;

        public ObservableCollection<PositionTangentRow1> valueRows = new ObservableCollection<PositionTangentRow1>();

        public ObservableCollection<PositionTangentRow1> angularRows = new ObservableCollection<PositionTangentRow1>();
    }

}
