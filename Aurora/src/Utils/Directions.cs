/*
 * Static helpers over Direction flags, where NORTH, SOUTH, EAST and WEST are bits that may
 * combine: reducing the step between two points to one compass direction, axis and similarity
 * tests, mirroring, and mapping flags to Windows Forms resize and pan cursors.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Aurora.Utils
{
    public static class Directions
    {
        /// <summary>
        /// Returns a Direction with no diagonals
        /// </summary>
        public static Direction GetDirection(Point origin, Point destination)
        {
            bool north = (destination.Y < origin.Y);
            bool west = (destination.X < origin.X);

            // Ties go vertical, so equal offsets give NORTH or SOUTH, and identical points give
            // SOUTH because north is false. From (0,0), (3,-5) gives NORTH and (-6,2) gives WEST.
            if (Math.Abs(origin.X - destination.X) <= Math.Abs(origin.Y - destination.Y)) // Vertical
            {
                if (!north)
                    return Direction.SOUTH;
                else
                    return Direction.NORTH;
            }
            else // Horizontal
            {
                if (!west)
                    return Direction.EAST;
                else
                    return Direction.WEST;
            }
        }


        /// <summary>
        /// Returns whether the direction is horizontal
        /// </summary>
        public static bool IsHorizontal(Direction direction)
        {
            // Equality is used, so a combined value such as NORTH|EAST is neither horizontal nor
            // vertical.
            return direction == Direction.EAST || direction == Direction.WEST;
        }


        /// <summary>
        /// Returns whether the direction is vertical
        /// </summary>
        public static bool IsVertical(Direction direction)
        {
            return direction == Direction.NORTH || direction == Direction.SOUTH;
        }


        /// <summary>
        /// Returns true if the two directions generally go to the same direction
        /// </summary>
        public static bool AreSimilar(Direction direction1, Direction direction2)
        {
            // Equal values are similar. Otherwise each axis the first has bits on must also appear
            // in the second, while the second may add an axis: EAST and NORTH|EAST are similar,
            // the reverse order is not, and EAST and WEST are similar because only the axis
            // counts.
            if (direction1 != direction2)
            {
                if ((direction1 & Direction.EAST) != 0 || (direction1 & Direction.WEST) != 0)
                    if (!((direction2 & Direction.EAST) != 0 || (direction2 & Direction.WEST) != 0))
                        return false;
                if ((direction1 & Direction.NORTH) != 0 || (direction1 & Direction.SOUTH) != 0)
                    if (!((direction2 & Direction.NORTH) != 0 || (direction2 & Direction.SOUTH) != 0))
                        return false;
            }
            return true;
        }


        /// <summary>
        /// Returns a direction pointing on the opposite direction
        /// </summary>
        public static Direction GetOpposite(Direction direction)
        {
            Direction new_direction = Direction.NONE;
            // Bits are mirrored one by one, so NORTH|EAST becomes SOUTH|WEST, and a value holding
            // both NORTH and SOUTH maps to itself.
            if ((direction & Direction.NORTH) != 0)
                new_direction |= Direction.SOUTH;
            if ((direction & Direction.EAST) != 0)
                new_direction |= Direction.WEST;
            if ((direction & Direction.SOUTH) != 0)
                new_direction |= Direction.NORTH;
            if ((direction & Direction.WEST) != 0)
                new_direction |= Direction.EAST;

            return new_direction;
        }


        /// <summary>
        /// Returns the resize cursor for the given direction
        /// </summary>
        public static Cursor GetResizeCursor(Direction direction)
        {
            // Vertical bits decide first: NORTH|EAST and SOUTH|WEST share SizeNESW, NORTH|WEST and
            // SOUTH|EAST share SizeNWSE, and a value with no compass bit gets SizeAll.
            if ((direction & Direction.NORTH) != 0)
            {
                if ((direction & Direction.EAST) != 0)
                    return Cursors.SizeNESW;
                if ((direction & Direction.WEST) != 0)
                    return Cursors.SizeNWSE;

                return Cursors.SizeNS;
            }
            else if ((direction & Direction.SOUTH) != 0)
            {
                if ((direction & Direction.EAST) != 0)
                    return Cursors.SizeNWSE;
                if ((direction & Direction.WEST) != 0)
                    return Cursors.SizeNESW;

                return Cursors.SizeNS;
            }
            else if ((direction & Direction.EAST) != 0 || (direction & Direction.WEST) != 0)
                return Cursors.SizeWE;


            return Cursors.SizeAll;
        }


        /// <summary>
        /// Returns the pan cursor for the given direction
        /// </summary>
        public static Cursor GetPanCursor(Direction direction)
        {
            // Opposing bits give the no-move cursors: NORTH with SOUTH gives NoMoveVert, or
            // NoMove2D if EAST and WEST are both set too; EAST with WEST and no vertical bit gives
            // NoMoveHoriz. A value with no compass bit returns Cursors.No.
            if ((direction & Direction.NORTH) != 0)
            {
                if ((direction & Direction.SOUTH) != 0)
                {
                    if ((direction & Direction.EAST) != 0 && (direction & Direction.WEST) != 0)
                        return Cursors.NoMove2D;
                    else
                        return Cursors.NoMoveVert;
                }
                else if ((direction & Direction.EAST) != 0)
                    return Cursors.PanNE;
                else
                    if ((direction & Direction.WEST) != 0)
                        return Cursors.PanNW;
                    else
                        return Cursors.PanNorth;
            }
            else if ((direction & Direction.SOUTH) != 0)
            {
                if ((direction & Direction.EAST) != 0)
                    return Cursors.PanSE;
                else
                    if ((direction & Direction.WEST) != 0)
                        return Cursors.PanSW;
                    else
                        return Cursors.PanSouth;
            }
            else if ((direction & Direction.EAST) != 0)
            {
                if ((direction & Direction.WEST) != 0)
                    return Cursors.NoMoveHoriz;
                else
                    return Cursors.PanEast;
            }
            else if ((direction & Direction.WEST) != 0)
                return Cursors.PanWest;

			return Cursors.No;
        }
    }
}
