using System;
using SAPbouiCOM;
using CylaLia.Core.DI.Tools;

namespace CylaLia.Core.UI.Tools
{
    /// <summary>
    /// Class containing helper methods used in item positioning and in other purposes like setting size which are placed in form. 
    /// </summary>
    public static class ItemPositioning
    {
        /// <summary>
        /// Position first item (copy size and position) based on the second item. If the second item is visible off the border of the form then e.g purpose can be placing the first item under the second item by placing verticalMove = 1.
        /// </summary>
        /// <param name="itemToBePosition">Item which size and position will be changes.</param>
        /// <param name="itemToBePlaceCopiedFrom">Item from which the position and size will be copied</param>
        /// <param name="copyWidthAndHeight">True: set width and height from the item from which is copied.</param>
        /// <param name="verticalMove">Vertical move of the first item (or size if it's off the screen).</param>
        /// <param name="horizontalMove">Horizontal move of the first item (or size if it's off the screen).</param>
        /// <param name="countsFromBorders">Do vertical and horizontal moves are sizes or counts from the border of the form.</param>
        /// <param name="copyPane">Copy the pane from the item from which position is copied.</param>
        /// <param name="paneFrom">First pane on which the positioned item is visible (used when the pane is not copied).</param>
        /// <param name="paneTo">Last pane on which the positioned item is visible (used when the pane is not copied).</param>
        public static void PositionFirstItemBasedOnTheSecond(SAPbouiCOM.Item itemToBePosition, SAPbouiCOM.Item itemToBePlaceCopiedFrom, bool copyWidthAndHeight = false, int verticalMove = 0, int horizontalMove = 0, bool countsFromBorders = true, bool copyPane = false, int paneFrom = -1, int paneTo = -1)
        {
            String rtString = "";
            try
            {
                // Size is copied before any position is computed because the negative-move
                // branches below read the positioned item's own Width and Height. Moving this
                // block after them would place the item using its old size.
                if (copyWidthAndHeight)
                {
                    itemToBePosition.Width = itemToBePlaceCopiedFrom.Width;
                    itemToBePosition.Height = itemToBePlaceCopiedFrom.Height;
                }

                if (countsFromBorders)
                {
                    // When counting from borders, a positive move is the gap between the source's
                    // right edge and the positioned item's left edge. For example, a source with
                    // Left 100 and Width 80 and a move of 5 gives Left 185.
                    if (horizontalMove > 0) itemToBePosition.Left = itemToBePlaceCopiedFrom.Left + itemToBePlaceCopiedFrom.Width + horizontalMove;
                    else if (horizontalMove < 0) itemToBePosition.Left = itemToBePlaceCopiedFrom.Left - itemToBePosition.Width + horizontalMove;
                    else itemToBePosition.Left = itemToBePlaceCopiedFrom.Left;


                    // The vertical rule mirrors the horizontal one. With a source Top of 50 and
                    // Height of 20, a move of 1 gives Top 71, directly below with a one-unit gap.
                    if (verticalMove > 0) itemToBePosition.Top = itemToBePlaceCopiedFrom.Top + itemToBePlaceCopiedFrom.Height + verticalMove;
                    else if (verticalMove < 0) itemToBePosition.Top = itemToBePlaceCopiedFrom.Top - itemToBePosition.Height + verticalMove;
                    else itemToBePosition.Top = itemToBePlaceCopiedFrom.Top;
                }
                else
                {
                    // Without border counting, the moves are plain offsets from the source's
                    // top-left corner, and the sizes of both items are ignored.
                    itemToBePosition.Left = itemToBePlaceCopiedFrom.Left + horizontalMove;
                    itemToBePosition.Top = itemToBePlaceCopiedFrom.Top + verticalMove;
                }

                // Copying panes takes precedence. When it is requested, paneFrom and paneTo are
                // ignored even if they are given.
                if (copyPane)
                {
                    itemToBePosition.FromPane = itemToBePlaceCopiedFrom.FromPane;
                    itemToBePosition.ToPane = itemToBePlaceCopiedFrom.ToPane;
                }
                else if (paneFrom != -1 && paneTo != -1)
                {
                    itemToBePosition.FromPane = paneFrom;
                    itemToBePosition.ToPane = paneTo;
                }
            }
            catch (Exception exception)
            {
                // The message is kept only in a local variable and does not leave this method.
                rtString = exception.Message;
            }
        }

        /// <summary>
        /// Position first item (copy size and position) based on the second item which is in the same form. If the second item is visible off the border of the form then e.g purpose can be placing the first item under the second item by placing verticalMove = 1.
        /// </summary>
        /// <param name="formOfItemIsPositioned">Form of the item/item which pane, position and eventually size is changing.</param>
        /// <param name="itemToBePositionName">Name/Unique Id of the item which pane, position and eventually size is changing.</param>
        /// <param name="itemToBePlaceCopiedFromName">Name/Unique Id of the item from which the pane, position and size will be copied.</param>
        /// <param name="copyWidthAndHeight">True: set width and height from the item from which is copied.</param>
        /// <param name="verticalMove">Vertical move of the first item (or size if it's off the screen).</param>
        /// <param name="horizontalMove">Horizontal move of the first item (or size if it's off the screen).</param>
        /// <param name="countsFromBorders">Do vertical and horizontal moves are sizes or counts from the border of the form.</param>
        /// <param name="copyPane">Copy the pane from the item from which position is copied.</param>
        /// <param name="paneFrom">First pane on which the positioned item is visible (used when the pane is not copied).</param>
        /// <param name="paneTo">Last pane on which the positioned item is visible (used when the pane is not copied).</param>
        public static void PositionFirstItemBasedOnTheSecond(SAPbouiCOM.Form formOfItemIsPositioned, string itemToBePositionName, string itemToBePlaceCopiedFromName, bool copyWidthAndHeight = false, int verticalMove = 0, int horizontalMove = 0, bool countsFromBorders = true, bool copyPane = false, int paneFrom = -1, int paneTo = -1)
        {
            // Both lookups happen before the try, so an unknown item name raises an exception to
            // the caller instead of being ignored like failures while moving.
            var positionItem = formOfItemIsPositioned.Items.Item(itemToBePositionName);
            var placeFromItem = formOfItemIsPositioned.Items.Item(itemToBePlaceCopiedFromName);
            try
            {
                PositionFirstItemBasedOnTheSecond(positionItem, placeFromItem, copyWidthAndHeight, verticalMove, horizontalMove, countsFromBorders, copyPane, paneFrom, paneTo);
            }
            finally
            {
                // The COM wrappers obtained by the lookups are released here even when positioning
                // throws. The items passed in by the caller are not released, so their ownership
                // stays with the caller.
                Memory.ReleaseComObject(new object[] { positionItem, placeFromItem });
            }
        }

        /// <summary>
        /// Position first item (copy size and position) based on the second item from the first form. If the second item is visible off the border of the form e.g purpose can be placing the first item under second item by placing verticalMove = 1.
        /// </summary>
        /// <param name="formOfItemIsPositioned">Form of the item/item which pane, position and eventually size is changing.</param>
        /// <param name="itemToBePositionName">Name/Unique Id of the item which pane, position and eventually size is changing.</param>
        /// <param name="formOfItemIsCopiedFrom">Form of the item from which the pane, position and size will be copied.</param>
        /// <param name="itemToBePlaceCopiedFromName">Name/Unique Id of the item from which the pane, position and size will be copied.</param>
        /// <param name="copyWidthAndHeight">True: set width and height from the item from which is copied.</param>
        /// <param name="verticalMove">Vertical move of the first item (or size if it's off the screen).</param>
        /// <param name="horizontalMove">Horizontal move of the first item (or size if it's off the screen).</param>
        /// <param name="countsFromBorders">Do vertical and horizontal moves are sizes or counts from the border of the form.</param>
        /// <param name="copyPane">Copy the pane from the item from which position is copied.</param>
        /// <param name="paneFrom">First pane on which the positioned item is visible (used when the pane is not copied).</param>
        /// <param name="paneTo">Last pane on which the positioned item is visible (used when the pane is not copied).</param>
        public static void PositionFirstItemBasedOnTheSecond(SAPbouiCOM.Form formOfItemIsPositioned, string itemToBePositionName, SAPbouiCOM.Form formOfItemIsCopiedFrom, string itemToBePlaceCopiedFromName, bool copyWidthAndHeight = false, int verticalMove = 0, int horizontalMove = 0, bool countsFromBorders = true, bool copyPane = false, int paneFrom = -1, int paneTo = -1)
        {
            // The two items may come from different forms. Coordinates are copied as raw numbers,
            // so they only line up if both forms use comparable coordinates.
            var positionItem = formOfItemIsPositioned.Items.Item(itemToBePositionName);
            var placeFromItem = formOfItemIsCopiedFrom.Items.Item(itemToBePlaceCopiedFromName);
            try
            {
                PositionFirstItemBasedOnTheSecond(positionItem, placeFromItem, copyWidthAndHeight, verticalMove, horizontalMove, countsFromBorders, copyPane, paneFrom, paneTo);
            }
            finally
            {
                // The release happens in finally, so the wrappers for both forms' items are freed
                // on every path after a successful lookup.
                Memory.ReleaseComObject(new object[] { positionItem, placeFromItem });
            }
        }

        /// <summary>
        /// Position first item (copy size and position) under the second item.
        /// </summary>
        /// <param name="itemToBePosition">Item which size and position will be changes.</param>
        /// <param name="itemToBePlaceCopied">Item from which the position and size will be copied.</param>
        /// <param name="copyWidthAndHeight">True: set width and height from the item from which is copied.</param>
        /// <param name="copyPane">Copy the pane from the item from which position is copied.</param>
        public static void PositionFirstItemUnderTheSecond(SAPbouiCOM.Item itemToBePosition, SAPbouiCOM.Item itemToBePlaceCopied, bool copyWidthAndHeight = true, bool copyPane = true)
        {
            // A vertical move of 1 with border counting places the item one unit below the
            // source's bottom edge, with the left edges aligned.
            PositionFirstItemBasedOnTheSecond(itemToBePosition, itemToBePlaceCopied, copyWidthAndHeight, 1, 0, true, copyPane);
        }

        /// <summary>
        /// Position first item (copy size and position) under the second item which is in the same form.
        /// </summary>
        /// <param name="formOfItemIsPositioned">Form of the item/item which pane, position and eventually size is changing.</param>
        /// <param name="itemToBePositionName">Name/Unique Id of the item which pane, position and eventually size is changing.</param>
        /// <param name="itemToBePlaceCopiedFromName">Name/Unique Id of the item from which the pane, position and size will be copied.</param>
        /// <param name="copyWidthAndHeight">True: set width and height from the item from which is copied.</param>
        /// <param name="copyPane">Copy the pane from the item from which position is copied.</param>
        public static void PositionFirstItemUnderTheSecond(SAPbouiCOM.Form formOfItemIsPositioned, string itemToBePositionName, string itemToBePlaceCopiedFromName, bool copyWidthAndHeight = true, bool copyPane = true)
        {
            // Lookup failures here surface to the caller; only failures inside the positioning
            // call are ignored.
            var positionItem = formOfItemIsPositioned.Items.Item(itemToBePositionName);
            var placeFromItem = formOfItemIsPositioned.Items.Item(itemToBePlaceCopiedFromName);
            try
            {
                // Unlike the general overload, copying size and panes defaults to true here. This
                // makes the item a same-sized continuation under the source.
                PositionFirstItemBasedOnTheSecond(positionItem, placeFromItem, copyWidthAndHeight, 1, 0, true, copyPane);
            }
            finally
            {
                // The wrappers created by the lookups are released here after use.
                Memory.ReleaseComObject(new object[] { positionItem, placeFromItem });
            }
        }

        /// <summary>
        /// Position first item (copy size and position) under the second item which is in another form.
        /// </summary>
        /// <param name="formOfItemIsPositioned">Form of the first item.</param>
        /// <param name="itemToBePositionName">Name/Unique Id of the first item.</param>
        /// <param name="formOfItemIsCopiedFrom">Form of the second item.</param> 
        /// <param name="itemToBePlaceCopiedFromName">Name/Unique Id of the second item.</param>
        /// <param name="copyWidthAndHeight">True: set width and height of the first item from which is copied.</param>
        /// <param name="copyPane">True: copy pane (FromPane and ToPane) of the first item from the second item.</param>
        public static void PositionFirstItemUnderTheSecond(SAPbouiCOM.Form formOfItemIsPositioned, string itemToBePositionName, SAPbouiCOM.Form formOfItemIsCopiedFrom, string itemToBePlaceCopiedFromName, bool copyWidthAndHeight = true, bool copyPane = true)
        {
            // The item to position is taken from the first form and the source from the second.
            var positionItem = formOfItemIsPositioned.Items.Item(itemToBePositionName);
            var placeFromItem = formOfItemIsCopiedFrom.Items.Item(itemToBePlaceCopiedFromName);
            try
            {
                // Same placement as the same-form overload: one unit below the source, with the
                // left edges aligned.
                PositionFirstItemBasedOnTheSecond(positionItem, placeFromItem, copyWidthAndHeight, 1, 0, true, copyPane);
            }
            finally
            {
                // Both looked-up wrappers are released whatever the outcome of positioning.
                Memory.ReleaseComObject(new object[] { positionItem, placeFromItem });
            }
        }

        /// <summary>
        /// Position first item (copy size and position) above the second item.
        /// </summary>
        /// <param name="itemToBePosition">Item which size and position will be changes.</param>
        /// <param name="itemToBePlaceCopied">Item from which the position and size will be copied.</param>
        /// <param name="copyWidthAndHeight">True: set width and height from the item from which is copied.</param>
        /// <param name="copyPane">Copy the pane from the item from which position is copied.</param>
        public static void PositionFirstItemAboveTheSecond(SAPbouiCOM.Item itemToBePosition, SAPbouiCOM.Item itemToBePlaceCopied, bool copyWidthAndHeight = true, bool copyPane = true)
        {
            // A vertical move of -1 puts the item's bottom one unit above the source's top. If
            // size is copied, the source's height is used for that calculation.
            PositionFirstItemBasedOnTheSecond(itemToBePosition, itemToBePlaceCopied, copyWidthAndHeight, -1, 0, true, copyPane);
        }

        /// <summary>
        /// Position first item (copy size and position) above the second item which is in the same form.
        /// </summary>
        /// <param name="formOfItemIsPositioned">Form of the item/item which pane, position and eventually size is changing.</param>
        /// <param name="itemToBePositionName">Name/Unique Id of the item which pane, position and eventually size is changing.</param>
        /// <param name="itemToBePlaceCopiedFromName">Name/Unique Id of the item from which the pane, position and size will be copied.</param>
        /// <param name="copyWidthAndHeight">True: set width and height from the item from which is copied.</param>
        /// <param name="copyPane">Copy the pane from the item from which position is copied.</param>
        public static void PositionFirstItemAboveTheSecond(SAPbouiCOM.Form formOfItemIsPositioned, string itemToBePositionName, string itemToBePlaceCopiedFromName, bool copyWidthAndHeight = true, bool copyPane = true)
        {
            var positionItem = formOfItemIsPositioned.Items.Item(itemToBePositionName);
            var placeFromItem = formOfItemIsPositioned.Items.Item(itemToBePlaceCopiedFromName);
            try
            {
                // One unit above the source, with the left edges aligned. The height used is the
                // one in effect after the optional size copy.
                PositionFirstItemBasedOnTheSecond(positionItem, placeFromItem, copyWidthAndHeight, -1, 0, true, copyPane);
            }
            finally
            {
                // The wrappers created by the lookups are released here.
                Memory.ReleaseComObject(new object[] { positionItem, placeFromItem });
            }
        }

        /// <summary>
        /// Position first item (copy size and position) above the second item which is in another form.
        /// </summary>
        /// <param name="formOfItemIsPositioned">Form of the first item.</param>
        /// <param name="itemToBePositionName">Name/Unique Id of the first item.</param>
        /// <param name="formOfItemIsCopiedFrom">Form of the second item.</param> 
        /// <param name="itemToBePlaceCopiedFromName">Name/Unique Id of the second item.</param>
        /// <param name="copyWidthAndHeight">True: set width and height of the first item from which is copied.</param>
        /// <param name="copyPane">True: copy pane (FromPane and ToPane) of the first item from the second item.</param>
        public static void PositionFirstItemAboveTheSecond(SAPbouiCOM.Form formOfItemIsPositioned, string itemToBePositionName, SAPbouiCOM.Form formOfItemIsCopiedFrom, string itemToBePlaceCopiedFromName, bool copyWidthAndHeight = true, bool copyPane = true)
        {
            var positionItem = formOfItemIsPositioned.Items.Item(itemToBePositionName);
            var placeFromItem = formOfItemIsCopiedFrom.Items.Item(itemToBePlaceCopiedFromName);
            try
            {
                // Placement matches the same-form above overload, with the source taken from the
                // other form.
                PositionFirstItemBasedOnTheSecond(positionItem, placeFromItem, copyWidthAndHeight, -1, 0, true, copyPane);
            }
            finally
            {
                // Both looked-up wrappers are released whatever the outcome of positioning.
                Memory.ReleaseComObject(new object[] { positionItem, placeFromItem });
            }
        }

        /// <summary>
        /// Position first item (copy size and position) on left of the second item.
        /// </summary>
        /// <param name="itemToBePosition">Item which size and position will be changes.</param>
        /// <param name="itemToBePlaceCopied">Item from which the position and size will be copied.</param>
        /// <param name="copyWidthAndHeight">True: set width and height from the item from which is copied.</param>
        /// <param name="copyPane">Copy the pane from the item from which position is copied.</param>
        public static void PositionFirstItemOnLeftOfTheSecond(SAPbouiCOM.Item itemToBePosition, SAPbouiCOM.Item itemToBePlaceCopied, bool copyWidthAndHeight = true, bool copyPane = true)
        {
            // A horizontal move of -1 puts the item's right edge one unit left of the source. The
            // top stays aligned with the source because the vertical move is 0.
            PositionFirstItemBasedOnTheSecond(itemToBePosition, itemToBePlaceCopied, copyWidthAndHeight, 0, -1, true, copyPane);
        }

        /// <summary>
        /// Position first item (copy size and position) on left of the second item which is in the same form.
        /// </summary>
        /// <param name="formOfItemIsPositioned">Form of the item/item which pane, position and eventually size is changing.</param>
        /// <param name="itemToBePositionName">Name/Unique Id of the item which pane, position and eventually size is changing.</param>
        /// <param name="itemToBePlaceCopiedFromName">Name/Unique Id of the item from which the pane, position and size will be copied.</param>
        /// <param name="copyWidthAndHeight">True: set width and height from the item from which is copied.</param>
        /// <param name="copyPane">Copy the pane from the item from which position is copied.</param>
        public static void PositionFirstItemOnLeftOfTheSecond(SAPbouiCOM.Form formOfItemIsPositioned, string itemToBePositionName, string itemToBePlaceCopiedFromName, bool copyWidthAndHeight = true, bool copyPane = true)
        {
            var positionItem = formOfItemIsPositioned.Items.Item(itemToBePositionName);
            var placeFromItem = formOfItemIsPositioned.Items.Item(itemToBePlaceCopiedFromName);
            try
            {
                // One unit left of the source, with the top edges aligned. The width used is the
                // one in effect after the optional size copy.
                PositionFirstItemBasedOnTheSecond(positionItem, placeFromItem, copyWidthAndHeight, 0, -1, true, copyPane);
            }
            finally
            {
                // The wrappers created by the lookups are released here.
                Memory.ReleaseComObject(new object[] { positionItem, placeFromItem });
            }
        }

        /// <summary>
        /// Position first item (copy size and position) on left of the second item which is in another form.
        /// </summary>
        /// <param name="formOfItemIsPositioned">Form of the first item.</param>
        /// <param name="itemToBePositionName">Name/Unique Id of the first item.</param>
        /// <param name="formOfItemIsCopiedFrom">Form of the second item.</param> 
        /// <param name="itemToBePlaceCopiedFromName">Name/Unique Id of the second item.</param>
        /// <param name="copyWidthAndHeight">True: set width and height of the first item from which is copied.</param>
        /// <param name="copyPane">True: copy pane (FromPane and ToPane) of the first item from the second item.</param>
        public static void PositionFirstItemOnLeftOfTheSecond(SAPbouiCOM.Form formOfItemIsPositioned, string itemToBePositionName, SAPbouiCOM.Form formOfItemIsCopiedFrom, string itemToBePlaceCopiedFromName, bool copyWidthAndHeight = true, bool copyPane = true)
        {
            var positionItem = formOfItemIsPositioned.Items.Item(itemToBePositionName);
            var placeFromItem = formOfItemIsCopiedFrom.Items.Item(itemToBePlaceCopiedFromName);
            try
            {
                // Placement matches the same-form left overload, with the source taken from the
                // other form.
                PositionFirstItemBasedOnTheSecond(positionItem, placeFromItem, copyWidthAndHeight, 0, -1, true, copyPane);
            }
            finally
            {
                // Both looked-up wrappers are released whatever the outcome of positioning.
                Memory.ReleaseComObject(new object[] { positionItem, placeFromItem });
            }
        }

        /// <summary>
        /// Position first item (copy size and position) on right of the second item.
        /// </summary>
        /// <param name="itemToBePosition">Item which size and position will be changes.</param>
        /// <param name="itemToBePlaceCopied">Item from which the position and size will be copied.</param>
        /// <param name="copyWidthAndHeight">True: set width and height from the item from which is copied.</param>
        /// <param name="copyPane">Copy the pane from the item from which position is copied.</param>
        public static void PositionFirstItemOnRightOfTheSecond(SAPbouiCOM.Item itemToBePosition, SAPbouiCOM.Item itemToBePlaceCopied, bool copyWidthAndHeight = true, bool copyPane = true)
        {
            // A horizontal move of 1 starts the item one unit right of the source's right edge,
            // with the tops aligned.
            PositionFirstItemBasedOnTheSecond(itemToBePosition, itemToBePlaceCopied, copyWidthAndHeight, 0, 1, true, copyPane);
        }

        /// <summary>
        /// Position first item (copy size and position) on right of the second item which is in the same form.
        /// </summary>
        /// <param name="formOfItemIsPositioned">Form of the item/item which pane, position and eventually size is changing.</param>
        /// <param name="itemToBePositionName">Name/Unique Id of the item which pane, position and eventually size is changing.</param>
        /// <param name="itemToBePlaceCopiedFromName">Name/Unique Id of the item from which the pane, position and size will be copied.</param>
        /// <param name="copyWidthAndHeight">True: set width and height from the item from which is copied.</param>
        /// <param name="copyPane">Copy the pane from the item from which position is copied.</param>
        public static void PositionFirstItemOnRightOfTheSecond(SAPbouiCOM.Form formOfItemIsPositioned, string itemToBePositionName, string itemToBePlaceCopiedFromName, bool copyWidthAndHeight = true, bool copyPane = true)
        {
            var positionItem = formOfItemIsPositioned.Items.Item(itemToBePositionName);
            var placeFromItem = formOfItemIsPositioned.Items.Item(itemToBePlaceCopiedFromName);
            try
            {
                // One unit to the right of the source, with the top edges aligned.
                PositionFirstItemBasedOnTheSecond(positionItem, placeFromItem, copyWidthAndHeight, 0, 1, true, copyPane);
            }
            finally
            {
                // The wrappers created by the lookups are released here.
                Memory.ReleaseComObject(new object[] { positionItem, placeFromItem });
            }
        }

        /// <summary>
        /// Position first item (copy size and position) on right of the second item which is in another form.
        /// </summary>
        /// <param name="formOfItemIsPositioned">Form of the first item.</param>
        /// <param name="itemToBePositionName">Name/Unique Id of the first item.</param>
        /// <param name="formOfItemIsCopiedFrom">Form of the second item.</param> 
        /// <param name="itemToBePlaceCopiedFromName">Name/Unique Id of the second item.</param>
        /// <param name="copyWidthAndHeight">True: set width and height of the first item from which is copied.</param>
        /// <param name="copyPane">True: copy pane (FromPane and ToPane) of the first item from the second item.</param>
        public static void PositionFirstItemOnRightOfTheSecond(SAPbouiCOM.Form formOfItemIsPositioned, string itemToBePositionName, SAPbouiCOM.Form formOfItemIsCopiedFrom, string itemToBePlaceCopiedFromName, bool copyWidthAndHeight = true, bool copyPane = true)
        {
            var positionItem = formOfItemIsPositioned.Items.Item(itemToBePositionName);
            var placeFromItem = formOfItemIsCopiedFrom.Items.Item(itemToBePlaceCopiedFromName);
            try
            {
                // Placement matches the same-form right overload, with the source taken from the
                // other form.
                PositionFirstItemBasedOnTheSecond(positionItem, placeFromItem, copyWidthAndHeight, 0, 1, true, copyPane);
            }
            finally
            {
                // Both looked-up wrappers are released whatever the outcome of positioning.
                Memory.ReleaseComObject(new object[] { positionItem, placeFromItem });
            }
        }

        /// <summary>
        /// Position first item at the top and height of one item and at the left and width of another item.
        /// </summary>
        /// <param name="formOfItemToBePosition">Form of the item/item which pane, position and eventually size is changing.</param>
        /// <param name="itemToBePositionName">Name/Unique Id of the item which pane, position and eventually size is changing.</param>
        /// <param name="formOfItemHeightAndTopCopiedFrom">Form of the item from which the height and top will be copied.</param>
        /// <param name="itemHeightAndTopCopiedFromName">Name/Unique Id of the item from which top and height will be copied.</param>
        /// <param name="formOfItemLeftAndWidthCopiedFrom">Form of the item from which the left and width will be copied.</param>
        /// <param name="itemLeftAndWidthCopiedFromName">Name/Unique Id of the item from which left and width will be copied.</param>
        /// <param name="copyWidthAndHeight">True: set width and height from the item from which is copied.</param>
        /// <param name="paneFrom">First pane on which the positioned item is visible.</param>
        /// <param name="paneTo">Last pane on which the positioned item is visible.</param>
        public static void PositionFirstItemAtPlaceFromTwoItems(SAPbouiCOM.Form formOfItemToBePosition, string itemToBePositionName, SAPbouiCOM.Form formOfItemHeightAndTopCopiedFrom, string itemHeightAndTopCopiedFromName, SAPbouiCOM.Form formOfItemLeftAndWidthCopiedFrom, string itemLeftAndWidthCopiedFromName, bool copyWidthAndHeight = true, int paneFrom = -1, int paneTo = -1)
        {
            // All three lookups run before the try, so any unknown name surfaces as an exception.
            var positionItem = formOfItemToBePosition.Items.Item(itemToBePositionName);
            var heightAndTopItem = formOfItemHeightAndTopCopiedFrom.Items.Item(itemHeightAndTopCopiedFromName);
            var widthAndLeftItem = formOfItemLeftAndWidthCopiedFrom.Items.Item(itemLeftAndWidthCopiedFromName);
            try
            {
                // The panes are passed through unchanged. This method never copies panes from
                // either source item.
                PositionFirstItemAtPlaceFromTwoItems(positionItem, heightAndTopItem, widthAndLeftItem, copyWidthAndHeight, paneFrom, paneTo);
            }
            finally
            {
                // All three looked-up wrappers are released together after positioning.
                Memory.ReleaseComObject(new object[] { positionItem, heightAndTopItem, widthAndLeftItem });
            }
        }

        /// <summary>
        /// Position first item at the top and height of one item and at the left and width of another item, all in the same form.
        /// </summary>
        /// <param name="formOfItemToBePosition">Form of the item/item which pane, position and eventually size is changing.</param>
        /// <param name="itemToBePositionName">Name/Unique Id of the item which pane, position and eventually size is changing.</param>
        /// <param name="itemHeightAndTopCopiedFromName">Name/Unique Id of the item from which top and height will be copied.</param>
        /// <param name="itemLeftAndWidthCopiedFromName">Name/Unique Id of the item from which left and width will be copied.</param>
        /// <param name="copyWidthAndHeight">True: set width and height from the item from which is copied.</param>
        /// <param name="paneFrom">First pane on which the positioned item is visible.</param>
        /// <param name="paneTo">Last pane on which the positioned item is visible.</param>
        public static void PositionFirstItemAtPlaceFromTwoItems(SAPbouiCOM.Form formOfItemToBePosition, string itemToBePositionName, string itemHeightAndTopCopiedFromName, string itemLeftAndWidthCopiedFromName, bool copyWidthAndHeight = true, int paneFrom = -1, int paneTo = -1)
        {
            // All three items are looked up in the same form.
            var positionItem = formOfItemToBePosition.Items.Item(itemToBePositionName);
            var heightAndTopItem = formOfItemToBePosition.Items.Item(itemHeightAndTopCopiedFromName);
            var widthAndLeftItem = formOfItemToBePosition.Items.Item(itemLeftAndWidthCopiedFromName);
            try
            {
                PositionFirstItemAtPlaceFromTwoItems(positionItem, heightAndTopItem, widthAndLeftItem, copyWidthAndHeight, paneFrom, paneTo);
            }
            finally
            {
                // The wrappers created by the lookups are released here.
                Memory.ReleaseComObject(new object[] { positionItem, heightAndTopItem, widthAndLeftItem });
            }
        }

        /// <summary>
        /// Position first item at the top and height of one item and at the left and width of another item.
        /// </summary>
        /// <param name="itemToBePosition">Item which size and position will be changes.</param>
        /// <param name="itemHeightAndTopCopiedFrom">Item from which the top and height will be copied.</param>
        /// <param name="itemLeftAndWidthCopiedFrom">Item from which the left and width will be copied.</param>
        /// <param name="copyWidthAndHeight">True: set width and height from the item from which is copied.</param>
        /// <param name="paneFrom">First pane on which the positioned item is visible.</param>
        /// <param name="paneTo">Last pane on which the positioned item is visible.</param>
        public static void PositionFirstItemAtPlaceFromTwoItems(SAPbouiCOM.Item itemToBePosition, SAPbouiCOM.Item itemHeightAndTopCopiedFrom, SAPbouiCOM.Item itemLeftAndWidthCopiedFrom, bool copyWidthAndHeight = true, int paneFrom = -1, int paneTo = -1)
        {
            // The message captured below stays local and does not leave this method.
            String rtString = "";
            try
            {
                // Left comes from one source and Top from the other, with no offset. The item
                // lands exactly where that column and that row meet.
                itemToBePosition.Left = itemLeftAndWidthCopiedFrom.Left;
                itemToBePosition.Top = itemHeightAndTopCopiedFrom.Top;

                // Width is taken from the column source and Height from the row source, so each
                // dimension matches the item that supplied its coordinate.
                if (copyWidthAndHeight)
                {
                    itemToBePosition.Width = itemLeftAndWidthCopiedFrom.Width;
                    itemToBePosition.Height = itemHeightAndTopCopiedFrom.Height;
                }

                // Panes are set only when both bounds are given. With the -1 default, the item
                // keeps its current panes.
                if (paneFrom != -1 && paneTo != -1)
                {
                    itemToBePosition.FromPane = paneFrom;
                    itemToBePosition.ToPane = paneTo;
                }
            }
            catch (Exception exception)
            {
                rtString = exception.Message;
            }
        }

    }
}
