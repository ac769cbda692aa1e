// Replacement for the NBidi library (bidirectional text): turns text in logical order (as typed) into visual
// order (as drawn left to right), for Persian/Arabic/Hebrew messages shown by a renderer without bidi support.
// A simplified bidi algorithm: per line, the first strong letter sets the line's direction; runs of
// right-to-left letters are reversed (with mirrored brackets), and in a right-to-left line the runs are laid
// out from right to left. Neutral characters (spaces, punctuation) join the runs around them when both sides
// agree, otherwise they take the line's direction.
using System.Collections.Generic;
using System.Text;

namespace NBidi
{
    public static class NBidi
    {
        public static string LogicalToVisual(string logicalString)
        {
            if (string.IsNullOrEmpty(logicalString))
            {
                return logicalString;
            }
            string[] lines_ = logicalString.Split('\n');
            for (int iLine_ = 0; iLine_ < lines_.Length; iLine_++)
            {
                lines_[iLine_] = LineToVisual(lines_[iLine_]);
            }
            return string.Join("\n", lines_);
        }

        #region Line
        enum Direction
        {
            Neutral,
            LeftToRight,
            RightToLeft
        }

        static Direction GetDirection(char char_)
        {
            // Hebrew, Arabic, Syriac, Thaana, NKo ... and the Hebrew/Arabic presentation forms.
            if ((char_ >= '\u0590' && char_ <= '\u08FF') || (char_ >= '\uFB1D' && char_ <= '\uFDFF') || (char_ >= '\uFE70' && char_ <= '\uFEFF'))
            {
                // Arabic-Indic digits read left to right inside the run.
                if ((char_ >= '\u0660' && char_ <= '\u0669') || (char_ >= '\u06F0' && char_ <= '\u06F9'))
                {
                    return Direction.LeftToRight;
                }
                return Direction.RightToLeft;
            }
            if (char.IsLetterOrDigit(char_))
            {
                return Direction.LeftToRight;
            }
            return Direction.Neutral;
        }

        static string LineToVisual(string line_)
        {
            Direction lineDirection_ = Direction.LeftToRight;
            bool bHasRightToLeft_ = false;
            foreach (char char_ in line_)
            {
                if (GetDirection(char_) == Direction.RightToLeft)
                {
                    bHasRightToLeft_ = true;
                    break;
                }
            }
            if (!bHasRightToLeft_)
            {
                return line_;
            }
            foreach (char char_ in line_)
            {
                Direction direction_ = GetDirection(char_);
                if (direction_ != Direction.Neutral)
                {
                    lineDirection_ = direction_;
                    break;
                }
            }

            // Resolve every character to a direction: neutrals take their neighbours' direction when both
            // agree, otherwise the line's.
            Direction[] resolved_ = new Direction[line_.Length];
            for (int iChar_ = 0; iChar_ < line_.Length; iChar_++)
            {
                resolved_[iChar_] = GetDirection(line_[iChar_]);
            }
            for (int iChar_ = 0; iChar_ < line_.Length; iChar_++)
            {
                if (resolved_[iChar_] != Direction.Neutral)
                {
                    continue;
                }
                int end_ = iChar_;
                while (end_ < line_.Length && resolved_[end_] == Direction.Neutral)
                {
                    end_++;
                }
                Direction before_ = iChar_ > 0 ? resolved_[iChar_ - 1] : lineDirection_;
                Direction after_ = end_ < line_.Length ? resolved_[end_] : lineDirection_;
                Direction direction_ = before_ == after_ ? before_ : lineDirection_;
                for (int iNeutral_ = iChar_; iNeutral_ < end_; iNeutral_++)
                {
                    resolved_[iNeutral_] = direction_;
                }
                iChar_ = end_ - 1;
            }

            // Cut into runs of one direction; right-to-left runs are reversed.
            List<string> runs_ = new List<string>();
            int start_ = 0;
            for (int iChar_ = 1; iChar_ <= line_.Length; iChar_++)
            {
                if (iChar_ < line_.Length && resolved_[iChar_] == resolved_[start_])
                {
                    continue;
                }
                string run_ = line_.Substring(start_, iChar_ - start_);
                runs_.Add(resolved_[start_] == Direction.RightToLeft ? ReverseMirrored(run_) : run_);
                start_ = iChar_;
            }
            if (lineDirection_ == Direction.RightToLeft)
            {
                runs_.Reverse();
            }
            return string.Concat(runs_);
        }

        static string ReverseMirrored(string run_)
        {
            StringBuilder builder_ = new StringBuilder(run_.Length);
            for (int iChar_ = run_.Length - 1; iChar_ >= 0; iChar_--)
            {
                builder_.Append(Mirror(run_[iChar_]));
            }
            return builder_.ToString();
        }

        static char Mirror(char char_)
        {
            switch (char_)
            {
                case '(': return ')';
                case ')': return '(';
                case '[': return ']';
                case ']': return '[';
                case '{': return '}';
                case '}': return '{';
                case '<': return '>';
                case '>': return '<';
                case '«': return '»';
                case '»': return '«';
                default: return char_;
            }
        }
        #endregion
    }
}
