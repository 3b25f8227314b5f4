/*
 * Runs a brick-breaker game on a flat cell grid: a one-cell ball bounces diagonally, clears the
 * brick cells it runs into, and must be caught by a three-cell paddle on the bottom row. Bricks
 * live in vmap, while the ball (_dia) and paddle (_board) are flat indexes overlaid only when the
 * grid is flattened for sceneFun, so collisions in vmap see bricks alone. Left and Right only
 * record which button is held. Update applies held moves through the press timer, steps the ball
 * on the run timer, and builds a harder wall once _size reaches zero. PauseOrStart must run once
 * first to build the first wall.
 */
using System;
using UnityEngine;

class Diamonds : MoldBase
{

    /**
     棋盘位置 三个
     */
    int[] _board = new int[3] { 194, 195, 196};
    /// <summary>
    /// Ball's flat index, row * width + column; with the grid 10 wide that the 190 and 199 bounds
    /// imply, 185 sits just above the middle paddle cell.
    /// </summary>
    int _dia = 185;
    
    /// <summary>
    /// Current diagonal direction; checkCollide and checkBoard flip it, and move applies it.
    /// </summary>
    OrientationType _moveX = OrientationType.right;
    OrientationType _moveY = OrientationType.top;

    pressType _press_state = pressType.press_null;

    bool _load = false;
    bool _gameover = false;
    int _showAction = 0;
    /// <summary>
    /// Bricks left in the wall; reaching 0 in Update triggers the next wall.
    /// </summary>
    int _size = 0;
    System.Random ra = new System.Random();
    public Diamonds(int level, int speed, int width, int height) : base(moldType.diamonds)
    {
        _level = level;
        _speed = speed;
        Width = width;
        Height = height;
        vmap = new int[height, width];
        // Both timing bounds get the same value, falling with speed; speed 3 gives 0.08 for each.
        _run_max =0.11f - speed * 0.01f;
        _run_min = 0.11f - speed * 0.01f;
        _run_val = 0.01f;
    }

    public override void PauseOrStart()
    {
        if (!_load)
        {
            _load = true;
            buildMap();
            updateCacheMap();
        }
        _stop = !_stop;
        StartOrStop(_stop);
    }

    public override void Left(bool state)
    {
        if (_stop) {
            return;
        }
        

        // Only the held state is stored; left() acts on it each Update, so holding the button
        // repeats the move whenever press_stamp allows.
        if (state)
        {
            _press_state = pressType.press_left;
        }
        else {
            _press_state = pressType.press_null;
        }
    }

    void left() 
    {
        if (_stop)
        {
            return;
        }
        
        if (_press_state != pressType.press_left)
        {
            return;
        }
        
        if (!press_stamp())
        {
            return;
        }
        
        if (Singleton<PlayManager>.Instance.PlayClickSound != null)
        {
            Singleton<PlayManager>.Instance.PlayClickSound(_type);
        }
        // 190 is the bottom row's first cell, so the paddle stops at the left wall. After the
        // shift, checkBoard reports whether the ball rests on the paddle and turns it upward; if
        // so the ball is carried one cell left with it.
        if (_board[0] > 190)
        {
            _board[0] -= 1;
            _board[1] -= 1;
            _board[2] -= 1;
            int state = checkBoard();
            if (state == 1) {
                _dia -= 1;
            }
            updateCacheMap();
        }
    }

    public override void Right(bool state)
    {
        if (_stop)
        {
            return;
        }
        if (state)
        {
            _press_state = pressType.press_right;
        }
        else
        {
            _press_state = pressType.press_null;
        }
    }

    void right()
    {
        if (_stop)
        {
            return;
        }

        if (_press_state != pressType.press_right)
        {
            return;
        }

        if (!press_stamp())
        {
            return;
        }

        if (Singleton<PlayManager>.Instance.PlayClickSound != null)
        {
            Singleton<PlayManager>.Instance.PlayClickSound(_type);
        }


        // 199 is the bottom row's last cell; this mirrors left() and carries a resting ball one
        // cell right.
        if (_board[2] < 199)
        {
            _board[0] += 1;
            _board[1] += 1;
            _board[2] += 1;
            int state = checkBoard();
            if (state == 1)
            {
                _dia += 1;
            }
            updateCacheMap();
        }
    }

    public override void Top(bool state)
    {
    }

    public override void Bottom(bool state)
    {
    }

    public override void Rotate(bool state)
    {
    }

    public override void Reset()
    {
    }

    public override void Update()
    {
        if (_showAction > 0 && Singleton<PlayManager>.Instance.ShowHearten != null)
        {
            if (hearten_stamp())
            {
                Singleton<PlayManager>.Instance.ShowHearten(--_showAction, default(Color));
            }
        }

        if (_gameover)
        {
            StartOrStop(true);
            Debug.LogError("GameOver.");
            GameOver();
            if (Singleton<PlayManager>.Instance.PlayGameOverSound != null)
            {
                Singleton<PlayManager>.Instance.PlayGameOverSound(moldType.empty);
            }
            SDKManager.GetInstance().RequestAds();
        }
       

        // Wall cleared: speed rises if it is behind level, otherwise level rises, each capped at
        // 10; level 3 speed 2 becomes speed 3, then level 4 on the next clear.
        if (_size <= 0) 
        {
            if (_level > _speed)
            {
                _speed += 1;
            }
            else {
                _level += 1;
            }
            if (_level > 10)
            {
                _level = 10;
            }
            if (_speed > 10)
            {
                _speed = 10;
            }
            buildMap();
            StartOrStop(false);
        }
        // Paddle moves run before the ball step, so the ball meets the paddle's new position.
        left();
        right();
        move();
    }

    public override void GameOverShow()
    {
    }

    void buildMap()
    {
        _size = 0;
        // Brick rows: level + 2, but at least 5; this local hides the grid height for the rest of
        // buildMap.
        int height = _level + 2;
        if (height < 5)
        {
            height = 5;
        }
        for (int i = 0; i < height; i++)
        {
            for (int j = 0; j < width; j++)
            {
                vmap[i, j] = 1;
                _size++;
            }
        }

        // Number of holes knocked into the wall, e.g. 8 rows gives 10 to 25; a hole that lands on
        // one already made takes nothing more from _size.
        int random = ra.Next(10, height * 10 / 3);

        int mx = 1;
        int my = 1;

        int tm = 0;
        // Holes keep being knocked until the count is met and the last pick had both coordinates
        // above 0; mx and my start at 1, so the first pass depends on the count alone. Next's
        // upper bound is exclusive, so the last column and last brick row are never picked.
        while (mx == 0 || my == 0 || tm < random)
        {
            mx = ra.Next(0, width - 1);
            my = ra.Next(0, height - 1);
            // Subtracting the cell's old value keeps _size exact when a hole lands twice.
            _size -= vmap[my, mx];
            vmap[my, mx] = 0;
            tm++;
        }
    }

    void move()
    {
        //根据X的值 计算获取x位置
        if (!run_stamp()) {
            return;        
        }
        int cx = _dia % width;
        int cy = _dia / width;

        // Brick hits are handled first so they can flip the direction; the wall checks below then
        // override it at the grid edges.
        checkCollide(cx,cy);

        OrientationType tx = _moveX;
        OrientationType ty = _moveY;

        int dx = 0;
        int dy = 0;

        // Edge checks turn the ball away from any wall it is on; at column width-1 it must go left
        // next.
        if (cx >= width - 1)
        {
            tx = OrientationType.left;
        }
        if (cx <= 0)
        {
            tx = OrientationType.right;
        }
        if (cy >= height - 1)
        {
            ty = OrientationType.top;
        }
        if (cy <= 0)
        {
            ty = OrientationType.bottom;
        }

        if (tx == OrientationType.right)
        {
            dx = 1;
        }
        else {
            dx = -1;
        }
        if (ty == OrientationType.bottom)
        {
            dy = 1;
        }
        else { 
            dy = -1;
        }


        // Always one diagonal step: one cell on each axis.
        cx += dx;
        cy += dy;
        _dia = (cx + cy * width);

        _moveX = tx;
        _moveY = ty;

        updateCacheMap();
        // Runs after the move so the paddle and bottom checks see the new position.
        checkGameOver();
    }

    void checkCollide(int cx, int cy) 
    {
        int num = 0;
        int sx = 0;
        int sy = 0;
        if (_moveX == OrientationType.left)
        {
            sx = -1;
        }
        else {
            sx = 1;
        }
        if (_moveY == OrientationType.top)
        {
            sy = -1;
        }
        else {
            sy = 1;
        }

        bool canX = false;
        bool canY = false;

        // Cells one step ahead on each axis; out-of-range neighbours are ignored, leaving walls to
        // move().
        int mX = cx+sx;
        int mY = cy+sy;

        if (mX >= 0 && mX < width) {
            canX = true;
        }
        if (mY >= 0 && mY < height)
        {
            canY = true;
        }

        OrientationType tx = _moveX;
        OrientationType ty = _moveY;


        // A side brick flips the horizontal direction and a brick above or below flips the
        // vertical; both can hit on one tick for 200 points.
        if (canX && vmap[cy, mX] == 1)
        {
            _moveX = (sx > 0 ? OrientationType.left : OrientationType.right);
            vmap[cy, mX] = 0;
            num++;
           
        }
        if (canY && vmap[mY, cx] == 1)
        {
            _moveY = (sy > 0 ? OrientationType.top : OrientationType.bottom);
            vmap[mY, cx] = 0;
            num++;
        }
        // The corner cell is tested only when neither side was hit, and it bounces the ball back
        // on both axes.
        if (canX && canY && vmap[mY, mX] == 1 && num == 0)
        {
            _moveX = (sx > 0 ? OrientationType.left : OrientationType.right);
            _moveY = (sy > 0 ? OrientationType.top : OrientationType.bottom);
            vmap[mY, mX] = 0;
            num++;
        }
        // 100 points per brick; _size falls by the same count so Update can detect a cleared wall.
        if(num > 0)
        {
            _score += 100*num;
            _size -= num;
            if (scoreFun != null)
            {
                scoreFun(_score, 0);
            }
            if (Singleton<PlayManager>.Instance.PlayClickSound != null)
            {
                Singleton<PlayManager>.Instance.PlayClickSound(_type);
            }
        }
    }

    void checkGameOver()
    {
        int cx = _dia % width;
        // cy is the row just below the ball.
        int cy = _dia / width + 1;



        // A ball above the bottom row is safe, and in the second-to-last row it may bounce off the
        // paddle; only a ball on the bottom row ends the game.
        if (cy < height)
        {
            if (cy == height - 1)
            {
                checkBoard();
            }
            _gameover = false;
            return;
            

        }
        _gameover = true;

    }

    int checkBoard()
    {
        int cx = _dia % width ;
        int cy = _dia / width + 1;

        

        // Only a ball directly above the bottom row can touch the paddle.
        if (cy < height - 1)
        {
            return 0;
        }

       

        int getLo = (cx + cy * width);
        bool isCanBoard = false;
        foreach (int tt in _board) {
            if (tt == getLo) {
                isCanBoard = true;
                break;
            }
        }
        // A ball diagonally off either paddle end still bounces and reverses horizontally; with
        // the paddle at 194 to 196 and the ball at 183, getLo is 193, one less than 194.
        if (!isCanBoard)
        {
            if (getLo+1 == _board[0] || getLo-1==_board[2])
            {
                _moveX = (_moveX == OrientationType.left ? OrientationType.right : OrientationType.left);
                isCanBoard = true;
            }else
            {
                return 0;
            }
        }
        // Any catch sends the ball upward; returning 1 tells callers the ball rests on the paddle.
        _moveY = OrientationType.top;
        return 1;

    }
    bool empty() {
        int rows = vmap.GetLength(0);
        int columns = vmap.GetLength(1);
        for (int i = 0; i < rows; i++)
        {
            for (int j = 0; j < columns; j++)
            {
                if(vmap[i, j]!=0){
                    return false;
                }
            }
        }
        return true;
    }

    void updateCacheMap() {
        mapCache = null;
        mapCache = new int[Height * Width];
        int fx = 0;
        int rows = vmap.GetLength(0);
        int columns = vmap.GetLength(1);
        for (int i = 0; i < rows; i++)
        {
            for (int j = 0; j < columns; j++)
            {
                mapCache[fx] = vmap[i, j];
                fx++;
            }
        }
        // The ball index is range-checked before the overlay, while the paddle cells stay within
        // 190 to 199 through left() and right().
        if (_dia >= 0 && _dia < 200) {
            mapCache[_dia] = 1;
        }

        mapCache[_board[0]] = 1;
        mapCache[_board[1]] = 1;
        mapCache[_board[2]] = 1;

        if (sceneFun != null)
        {
            sceneFun(mapCache);
        }

    }

}
