/*
 * Converts dropped text files in place to the system default encoding and recolours the window
 * after each one. The constructor wires the drag handlers: DragEnter accepts only file-list drags,
 * and DragDrop walks each dropped path. Each path goes through CheckFileType, then SjisResave for
 * accepted ones, then a random background colour. Rejected paths only get a warning box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace EncSJis
{
    /// <summary>
    /// フィールドクラス： メイン画面をもつクラス
    /// </summary>
    public partial class FormEncSJ : Form
    {
        /// <summary>
        /// Created once and kept as a field, so successive colours come from one ongoing random
        /// sequence.
        /// </summary>
        Random rand = new Random();
        
        /// <summary>
        /// 生成子  
        ///         初期化処理を行う。
        /// </summary>
        public FormEncSJ()
        {
            InitializeComponent();

            //デリゲートを登録
            this.DragEnter += new DragEventHandler(ContDragEnter);
            this.DragDrop += new DragEventHandler(ContDragDrop);

            //フォームの背景色をランダムに設定
            ResaveFormBackColorSet();
        }

        /// <summary>
        /// ドラックじゃなくてデリゲートに使っている関数   忘れずに登録してね
        ///                                              - NET Framework デリゲート仕様　-
        /// </summary>
        private void ContDragEnter(object obj, DragEventArgs dea)
        {
            //特定の処理
            if (dea.Data.GetDataPresent(DataFormats.FileDrop)) // ドラッグしてきたものは、特定ファイルドロップか？
                dea.Effect = DragDropEffects.All;   // カレントつばめ状態は「すべての処理」
            else
                dea.Effect = DragDropEffects.None;  // カレントつばめ状態は「処理なし」
        }

        /// <summary>
        /// ドラックした時に呼ばれて、呼び出された時点のカレントつばめ情報が参照できる。
        /// </summary>
        private void ContDragDrop(object obj, DragEventArgs dea)
        {
            // A FileDrop payload is an array of full paths, so several files dropped together are
            // handled one after another in drop order.
            foreach (string sFilePathName in (string[])(dea.Data.GetData(DataFormats.FileDrop, false)))
            {
                if (CheckFileType(sFilePathName))    // 何かのファイル
                {
                    SjisResave(sFilePathName); //シフトＪＩＳにエンコードして上書き保存

                    //フォームの背景色をランダムに設定
                    ResaveFormBackColorSet();
                }
                else    // 変更不要
                {
                    // A rejected path only shows this warning, and the loop goes on to the next
                    // dropped file.
                    System.Windows.Forms.MessageBox.Show("このファイルはオープン可能な形式ではありません\n" + sFilePathName, "ファイル形式確認", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);

                }
                
            }//foreach

        }

        /// <summary>
        /// ファイル形式が適切かチェックする
        /// </summary>
        /// <param name="filePath">確認するファイルのパス</param>
        private bool CheckFileType(string filePath)
        {

            string[] sExtensions = { "txt", "csv", "sim", "TXT", "CSV", "SIM" };
            foreach (string sExtension in sExtensions)
            {
                // The leading dot stops names like "mytxt" from matching, and the case-insensitive
                // test accepts "DATA.Csv" as well.
                if (filePath.EndsWith("." + sExtension, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }

            }//foreach

            return false;
        }
        
        /// <summary>
        /// シフトＪＩＳに変換
        ///     で上書き保存
        /// </summary>
        private void SjisResave(string sFilePathName)
        {
            // The reader and writer are declared outside try so that finally can close whichever
            // one an exception left open.
            System.IO.StreamReader srGetFileStream = null;
            System.IO.StreamWriter swSaveFileStream = null;
            try
            {

                //ファイル取得ストリーム準備
                srGetFileStream = new System.IO.StreamReader(sFilePathName);

                //ファイル内容を全て取得
                string sAllReadData = srGetFileStream.ReadToEnd();

                //ファイル取得ストリームを閉じる
                srGetFileStream.Close();

                //ファイル保存ストリーム準備　(＝上書き保存だがシフトＪＩＳで)
                swSaveFileStream = new System.IO.StreamWriter(sFilePathName, false, Encoding.Default);

                //ファイルに保存
                swSaveFileStream.Write(sAllReadData);

                //ファイル保存ストリームを閉じる
                swSaveFileStream.Close();


            }
            catch (System.Exception e)
            {
                // The error is caught here, so one unreadable or locked file does not stop the
                // remaining dropped files, and the background colour still changes afterwards.
                MessageBox.Show(e.ToString(), "File Error !", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // On success both streams are already closed above; calling Close again on a
                // closed stream has no further effect.
                if (srGetFileStream != null) srGetFileStream.Close();
                if (swSaveFileStream != null) swSaveFileStream.Close();
                srGetFileStream = null;
                swSaveFileStream = null;
            }
        }

        /// <summary>
        /// フォームの背景色を ランダム　で設定
        /// </summary>
        private void ResaveFormBackColorSet()
        {
            //ランダム色の初期化
            Color cRandomColor = System.Drawing.Color.AliceBlue;
            byte[] arrRandomData = new byte[4];

            //ランダム色の設定
            rand.NextBytes(arrRandomData);
            // Only the first three random bytes are used, as red, green and blue, and alpha stays
            // opaque. For example, bytes {10, 200, 30, 99} give RGB(10, 200, 30), and the fourth
            // byte is ignored.
            cRandomColor = Color.FromArgb( Convert.ToInt16( arrRandomData[0]) , Convert.ToInt16(arrRandomData[1]) , Convert.ToInt16( arrRandomData[2]));

            //ランダム色の
            this.BackColor = cRandomColor;

        }

    }
}
