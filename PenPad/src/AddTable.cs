/*
 * Adds a new page to a grid-paper document by copying the document's last table, pasting it after
 * the existing text and emptying the copy. Add gets Word through Comman. FormatTable uses
 * Comman.ValidSquareCell to decide whether the copy is a grid: a grid keeps its page-number text
 * and gets a page label in its header cell, while any other table is simply emptied. Word is
 * hidden while the copy is made and shown again at the end.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using CommanUtil;
using Word = Microsoft.Office.Interop.Word;

namespace Pen_Pad
{
	internal class AddTable
	{
        private static AddTable addTable;
		/// <summary>
		/// Creates the instance on first call, with no locking around the null check.
		/// </summary>
		public static AddTable GetInstance()
        {
            if (addTable == null)
            {
                addTable = new AddTable();
            }
            return addTable;
        }

        // 该函数用于快速添加表格。
		public bool Add()
		{
			// word is used as soon as GetActiveWord returns, so if Word cannot be reached the next
			// line throws to the caller. When the document has no table, an error text read from
			// the INI file is shown and false is returned.
			Word.Application word = null;
			Comman.GetInstance().GetActiveWord( ref word );     // 1. 获取当前的活动的Word对象
			Word.Document doc = word.ActiveDocument;            // 2. 获取当前的活动的Word文档对象
			Word.Selection sel = word.Selection;                // 3. 获取当前的活动的Word选择对象
			Word.Table table = null;                            // 4. 获取Word文档的最后一个表格

            // 检查文档中是否存在最后一个表格:

            if ( !GetLastTable( ref doc, ref table ) )
            {
                IniFile ini = new IniFile();
                System.Windows.Forms.MessageBox.Show( ini.IniReadValue( "Pen Panel", "TABLE_NOT_EXISTED_ERROR" ), //未找到最后一个表格。
                        "Add Table", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return false; 
            }

            // 复制表格、准备插入:

			word.Visible = false;
			// Word stays hidden until formatting at the end of Add is done; the original table is
			// copied whole to the clipboard.
			table.Select();
			sel.Copy();

            // 跳到当前文档尾

			object objNull = null;
			object what    = Word.WdGoToItem.wdGoToLine; 
			object which   = Word.WdGoToDirection.wdGoToNext;
			object count   = 100; 
			object unit    = Word.WdUnits.wdCharacter;
			object move    = Word.WdMovementType.wdMove;

            // The cursor is moved forward by lines and then by characters, and a paragraph break
            // is added so the copy is pasted as a separate table.
            sel.GoTo( ref what, ref which, ref count, ref objNull );
            sel.MoveRight( ref unit, ref count, ref move );
            sel.TypeParagraph();
            sel.Paste();

            // 对插入的表格进行格式化:

            GetLastTable( ref doc, ref table );
			FormatTable( ref word, ref table );
			word.Visible = true;
			return true;
		}

        // 该函数用于格式化表格。
        private bool FormatTable( ref Word.Application app, ref Word.Table table )
        {
            Word.Selection sel = app.Selection;
            object unit = Word.WdUnits.wdCharacter; 
            object move = Word.WdMovementType.wdMove;
            object count = 1;

            // 选中第二行第一个单元格

            Word.Cell cl = table.Cell( 2, 1 );
            cl.Select();
            // The square test and the orientation are both read from row 2, column 1 before the
            // table is cleared.
            bool normalCell = Comman.GetInstance().ValidSquareCell( ref sel );
            Word.WdTextOrientation orientation = sel.Orientation;

            // 判断该单元格是否为方格
    
            if( !normalCell )
            {
                // A table that is not a grid is only emptied and left without labels.
                table.Select();
                sel.Delete( ref unit, ref count ); 
                return true;
            }

            // 获取页码单元格信息

            Word.Cell pageCell = table.Cell( table.Rows.Count, 1 );
            pageCell.Select();
            // The bottom-left cell's text is saved because clearing the whole table also wipes it;
            // it is typed back and raised by 6 points.
            string pageStr = sel.Text;

            // 清除表格信息

            table.Select();
            sel.Delete( ref unit, ref count ); 

            // 写入页码信息

            pageCell.Select();
            sel.TypeText( pageStr );
            pageCell.Select();
            sel.Font.Position = 6;

            // 写入页数信息
            
            Word.Cell headCell = table.Cell( 1, 1 );
            headCell.Select();
            sel.TypeText( "PAGE:      " );

            // The cursor is left in the first writing square for the table's direction.
            if( orientation == Word.WdTextOrientation.wdTextOrientationHorizontal )
            {
                table.Cell( 2, 1 ).Select();
            }
            else if( orientation == Word.WdTextOrientation.wdTextOrientationVerticalFarEast )
            {
                table.Cell( 2, table.Columns.Count ).Select();
            }
            sel.MoveRight( ref unit, ref count, ref move ); // 此处之后已修正位置
            sel.MoveLeft( ref unit, ref count, ref move ); 
            return true;
        }

        // 读取最后的一个表格到 table 中，如果错误返回 false;
        private bool GetLastTable( ref Word.Document doc, ref Word.Table table )
        {
            // table is reset first so a failed call never hands back the caller's earlier table.
            // The loop walks the whole collection and keeps the last item.
            table = null;
            Word.Tables tables = doc.Tables;
            if( tables.Count < 1 )
            {
                return false;
            }
            IEnumerator TablesEnum = tables.GetEnumerator();
            while( TablesEnum.MoveNext() )
            {
                table = (Word.Table) TablesEnum.Current;
            }
            if( table == null )
            {
                return false;
            }
            return true;
        }
	}
}
