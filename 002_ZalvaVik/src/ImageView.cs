/*
 * A window that shows an image file scaled to fit while keeping its aspect ratio. The constructor
 * calls ChangeImage once, and later calls replace the picture and the title in place.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ZalvaVik
{
	/// <summary>
	/// ファイルツリーから開いた画像を表示するウィンドウです。
	/// </summary>
	public class ImageView : Form
	{
		private PictureBox picture;

		public ImageView(string path)
		{
			picture = new PictureBox();
			picture.Dock = DockStyle.Fill;
			picture.SizeMode = PictureBoxSizeMode.Zoom;
			Controls.Add(picture);

			ClientSize = new Size(400, 300);
			ShowInTaskbar = false;

			ChangeImage(path);
		}

		/// <summary>
		/// 表示する画像を指定したファイルに変更します。
		/// </summary>
		public void ChangeImage(string path)
		{
			// ファイルをロックしないように、メモリに読み込んでから画像を作ります
			var old = picture.Image;
			// The new image is assigned before the old one is disposed, so the PictureBox never
			// holds a disposed image. The MemoryStream stays open because Image.FromStream needs
			// its stream for as long as the image lives.
			picture.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
			if (old != null)
				old.Dispose();
			Text = Path.GetFileName(path) + " - 画像ビューア";
		}
	}
}
