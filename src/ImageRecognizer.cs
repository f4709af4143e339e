/*
 * Decides whether a window's screen image contains a pale warm-coloured pixel with a dark vertical
 * run beneath it. IsExistImage captures the process window, locks it through FastBitmap so
 * GetPixel reads the locked buffer, and scans upward from the bottom. CheckDetail and
 * IsInColorRange compare pixels at template offsets against a per-channel tolerance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace FF14MMP
{
    public class ImageRecognizer
    {
        public ImageRecognizer()
        {
        }

        /// <summary>
        /// Returns false for a null process, when no candidate passes both dark-run tests, or when
        /// capture or scanning throws.
        /// </summary>
        public bool IsExistImage(Process proc, string sizeName)
        {
            bool blRet = false;

            if (proc == null)
            {
                return false;
            }

            Bitmap bmpDisp = null;

            try
            {
                // キャプチャ
                bmpDisp = Util.CaptureScreen(Util.GetWindowRect(proc));

                // 速度向上のため、取得画像をロック
                FastBitmap fbmp = new FastBitmap(bmpDisp);
                // While locked, GetPixel reads the 24-bit buffer directly instead of calling
                // Bitmap.GetPixel.
                fbmp.BeginUpdate();

                // 下から検索する
                for (int y = bmpDisp.Height - 50; y >= 200; y -= 5)
                {
                    // Rows step by 5 from Height-50 up to 200, columns by 4 from 30 to Width-226;
                    // the margins keep the 50-pixel downward probe and the 3-column probe inside
                    // the image.
                    for (int x = 30; x < bmpDisp.Width - 25 - 200; x += 4)
                    {
                        Color seedCol = fbmp.GetPixel(x, y);
                        int colRange = 10;

                        // Example seed: (228, 222, 215) passes, with green 6 below red and blue 13
                        // below red.
                        if (220 <= seedCol.R && seedCol.R <= 235)
                        {
                            if ((seedCol.G < seedCol.R) && (Math.Abs(seedCol.G - seedCol.R) <= colRange)
                                && (seedCol.R >= seedCol.B) && (5 <= Math.Abs(seedCol.R - seedCol.B)) && (Math.Abs(seedCol.R - seedCol.B) <= 20))
                            {
                                int totalCnt = 0;
                                int hantei_sub_cnt = 0;
                                int hantei_sub2_cnt = 0;
                                List<Point> blackList = new List<Point>();

                                // Probes one column straight down 50 pixels; the seed itself is
                                // sampled first and is never black, since its red is at least 220.
                                for (int blackx = 0; blackx < 1; blackx++)
                                {
                                    for (int blacky = 0; blacky < 50; blacky++)
                                    {
                                        Color sampleCol = fbmp.GetPixel(x + blackx, y + blacky);

                                        totalCnt++;
                                        // Dark greys count as black too, as long as the channels
                                        // stay within 2 of each other.
                                        if ((sampleCol.R < 120) && (Math.Abs(sampleCol.R - sampleCol.G) <= 2) && (Math.Abs(sampleCol.R - sampleCol.B) <= 2))
                                        {
                                            // 黒
                                            hantei_sub_cnt++;

                                            // If the first black pixel lies 10 or more below the
                                            // seed, the count is zeroed so the ratio below becomes
                                            // 0.
                                            if (1 == hantei_sub_cnt)
                                            {
                                                if (10 <= blacky)
                                                {
                                                    // 横方向はみ出し
                                                    hantei_sub_cnt = 0;
                                                    break;
                                                }
                                            }

                                            blackList.Add(new Point(x + blackx, y + blacky));
                                        }
                                        else if ((Math.Abs(seedCol.R - sampleCol.R) <= colRange) && (Math.Abs(seedCol.G - sampleCol.G) <= colRange)
                                              && (Math.Abs(seedCol.B - sampleCol.B) <= colRange))
                                        {
                                            hantei_sub2_cnt++;
                                            // Once black has started, any non-black pixel ends the
                                            // probe, but that pixel is still counted in totalCnt.
                                            if (0 != hantei_sub_cnt)
                                            {
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            if (0 != hantei_sub_cnt)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }

                                double hantei_sub3 = 0;

                                if (0 < totalCnt)
                                {
                                    // Example: 3 seed-coloured pixels, 30 black, then a light one
                                    // gives 30 / 34 ≈ 0.88, which passes; a probe with no black
                                    // gives 0 / 50.
                                    hantei_sub3 = ((double)hantei_sub_cnt) / ((double)totalCnt);
                                }

                                if (0.6 < hantei_sub3)
                                {
                                    //3 ピクセル 横方向に
                                    totalCnt = 0;
                                    hantei_sub_cnt = 0;
                                    // Column 0 is black by construction, so with 30 points the
                                    // total is 90 and at least 25 of the 60 neighbouring samples
                                    // must be black to exceed 0.6.
                                    for (int blackx = 0; blackx < 3; blackx++)
                                    {
                                        foreach (Point bkpt in blackList)
                                        {
                                            totalCnt++;
                                            Color sampleCol = fbmp.GetPixel(bkpt.X + blackx, bkpt.Y);

                                            if ((sampleCol.R < 120) && (Math.Abs(sampleCol.R - sampleCol.G) <= 2) && (Math.Abs(sampleCol.R - sampleCol.B) <= 2))
                                            {
                                                // 黒
                                                hantei_sub_cnt++;
                                            }
                                        }
                                    }

                                    hantei_sub3 = 0;

                                    if (0 < totalCnt)
                                    {
                                        hantei_sub3 = ((double)hantei_sub_cnt) / ((double)totalCnt);
                                    }

                                    if (0.6 < hantei_sub3)
                                    {
                                        blRet = true;
                                    }
                                    // The column scan stops after the first seed whose vertical
                                    // probe passes, even if the width check fails; the row loop
                                    // then continues unless a match was found.
                                    break;
                                }
                            }
                        }
                    }

                    if (true == blRet)
                    {
                        break;
                    }
                }

                fbmp.EndUpdate();
            }
            catch (Exception e1)
            {
                // Failures are logged and reported as no match; the finally block still disposes
                // the capture.
                System.Console.WriteLine(e1.StackTrace);
                blRet = false;
            }
            finally
            {
                if (bmpDisp != null)
                    bmpDisp.Dispose();
            }

            return blRet;
        }

        /// <summary>
        /// Returns true only when more than 90% of template offsets from (x, y) match within 20 per
        /// channel; an empty map gives 0 and false.
        /// </summary>
        private bool CheckDetail(FastBitmap fbmp, ImageRecognizeData recData, int x, int y)
        {
            bool ret = false;

            int totalCnt = 0;
            int matchCnt = 0;
            int colThresh = 20;

            foreach (Dictionary<string, int> dct in recData.ColorMapList)
            {
                foreach (string key in dct.Keys)
                {
                    // A key without two integer parts makes Parse or the index throw.
                    string[] keyPos = key.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    int px = int.Parse(keyPos[0]);
                    int py = int.Parse(keyPos[1]);

                    // The value is a packed ARGB integer whose alpha plays no part in the
                    // comparison.
                    Color targetCol = Color.FromArgb(dct[key]);
                    Color baseCol = fbmp.GetPixel(x + px, y + py);

                    totalCnt++;
                    if( IsInColorRange(targetCol, baseCol, colThresh) == true)
                    {
                        matchCnt++;
                    }
                }
            }

            double p = 0;

            // 9割以上一致したらとりあえずOKにしておく
            if (0 < totalCnt)
            {
                p = ((double)matchCnt) / ((double)totalCnt);
            }

            if (0.9 < p)
            {
                ret = true;
            }

            System.Console.WriteLine("tc=" + totalCnt + ", mc=" + matchCnt + ", p=" + p );
            return ret;
        }

        /// <summary>
        /// Inclusive per-channel tolerance: with base red 100 and range 20, target red 80 through
        /// 120 passes, and every channel must pass.
        /// </summary>
        private bool IsInColorRange(Color clTarget, Color clBase, int range)
        {
            bool ret = false;

            if( (clBase.R - range <= clTarget.R) && (clBase.R + range >= clTarget.R)
             && (clBase.G - range <= clTarget.G) && (clBase.G + range >= clTarget.G)
             && (clBase.B - range <= clTarget.B) && (clBase.B + range >= clTarget.B))
            {
                ret = true;
            }

            return ret;
        }
    }
}
